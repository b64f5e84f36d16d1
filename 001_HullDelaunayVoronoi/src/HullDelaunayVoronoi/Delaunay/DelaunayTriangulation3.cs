/*
 * Fixes the generic three-dimensional triangulation to Vertex3 vertices.
 */
using HullDelaunayVoronoi.Primitives;
using HullDelaunayVoronoi.Hull;

namespace HullDelaunayVoronoi.Delaunay
{
    public class DelaunayTriangulation3 : DelaunayTriangulation3<Vertex3>
    {
      
    }
}
