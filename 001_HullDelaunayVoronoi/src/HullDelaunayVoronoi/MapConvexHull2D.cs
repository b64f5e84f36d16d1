// Supplies the map's outline step (MapManager.hull), which the repository lacks.
using UnityEngine;
using System.Collections.Generic;
using HullDelaunayVoronoi.Hull;
using HullDelaunayVoronoi.Primitives;

namespace HullDelaunayVoronoi
{
    /// <summary>
    /// Finds the map's real nodes on the convex hull of their world positions. MapManager pushes
    /// each output point outward from the screen centre by its size.
    /// </summary>
    public class MapConvexHull2D : MonoBehaviour
    {
        /// <summary>
        /// One hull corner: the node's position and size.
        /// </summary>
        [System.Serializable]
        public class HullNode
        {
            public Vector2 pos;
            public float size;
        }

        ConvexHull<Vertex2> hull;

        public List<HullNode> outputList_Node = new List<HullNode>();

        /// <summary>
        /// Replaces the earlier output with the hull corners in node order (a node lying exactly on
        /// an edge between two corners may be listed too). Fewer than three nodes give no output;
        /// nodes all on one line give the two end nodes.
        /// </summary>
        public void OutputWork()
        {
            outputList_Node.Clear();

            List<Map_Node> nodeList = MapManager.instance.nodeList;
            List<Vertex2> VertexList = new List<Vertex2>();
            for (int i = 0; i < nodeList.Count; i++)
            {
                VertexList.Add(new Vertex2(nodeList[i].pos.x, nodeList[i].pos.y));
            }

            hull = new ConvexHull<Vertex2>(2);
            hull.Generate(VertexList);

            foreach (var vertex in hull.Vertices)
            {
                HullNode hullNode = new HullNode();
                hullNode.pos = new Vector2(vertex.Position[0], vertex.Position[1]);
                hullNode.size = nodeList[vertex.Id].size;
                outputList_Node.Add(hullNode);
            }
        }
    }
}
