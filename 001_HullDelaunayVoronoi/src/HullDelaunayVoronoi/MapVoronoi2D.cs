// Supplies the map's Voronoi step (MapManager.voronoi), which the repository lacks.
using UnityEngine;
using System.Collections.Generic;
using HullDelaunayVoronoi.Delaunay;
using HullDelaunayVoronoi.Primitives;

namespace HullDelaunayVoronoi
{
    /// <summary>
    /// Triangulates the map's real nodes and outputs one Voronoi vertex per Delaunay triangle:
    /// its circumcentre, with the triangle's three nodes in the parallel lists outputList_Node0/1/2.
    /// Positions are the nodes' world positions.
    /// </summary>
    public class MapVoronoi2D : MonoBehaviour
    {
        DelaunayTriangulation2   delaunay;

        public List<Vector2> outputList_Node = new List<Vector2>();
        public List<Map_Node> outputList_Node0 = new List<Map_Node>();
        public List<Map_Node> outputList_Node1 = new List<Map_Node>();
        public List<Map_Node> outputList_Node2 = new List<Map_Node>();

        /// <summary>
        /// Replaces the earlier output. Three or fewer nodes give no output, as Generate returns no
        /// cells for them.
        /// </summary>
        public void OutputWork()
        {
            outputList_Node.Clear();
            outputList_Node0.Clear();
            outputList_Node1.Clear();
            outputList_Node2.Clear();

            // Order matters: Generate assigns Ids, and each Id is an index back into nodeList.
            List<Map_Node> nodeList = MapManager.instance.nodeList;
            List<Vertex2> VertexList = new List<Vertex2>();
            for (int i = 0; i < nodeList.Count; i++)
            {
                VertexList.Add(new Vertex2(nodeList[i].pos.x, nodeList[i].pos.y));
            }

            delaunay = new DelaunayTriangulation2();
            delaunay.Generate(VertexList);

            foreach (var cell in delaunay.Cells)
            {
                // A sliver whose three nodes are almost on one line can get a centre that is not a
                // number; it is skipped. Far but finite centres are pulled in by
                // RemoveForArea_CheckMapOut.
                float x = cell.CircumCenter.Position[0];
                float y = cell.CircumCenter.Position[1];
                if (float.IsNaN(x) || float.IsNaN(y) || float.IsInfinity(x) || float.IsInfinity(y))
                    continue;

                outputList_Node.Add(new Vector2(x, y));
                outputList_Node0.Add(nodeList[cell.Simplex.Vertices[0].Id]);
                outputList_Node1.Add(nodeList[cell.Simplex.Vertices[1].Id]);
                outputList_Node2.Add(nodeList[cell.Simplex.Vertices[2].Id]);
            }
        }
    }
}
