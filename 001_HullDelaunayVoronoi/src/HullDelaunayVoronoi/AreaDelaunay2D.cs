/*
 * Splits an area's node polygon into triangles and adds randomly jittered strips along chosen
 * edges. OutputWork triangulates the x,y positions of map_Area.nodeList_ForArea and uses each
 * vertex Id as the index back into that list, so the Ids must follow input order. For each cell,
 * CheckExist flags the cell's three nodes, and AddJitterTriangle runs JitterWork on every edge
 * whose two ends are both flagged. The cell's own triangle is added after its strips. The edge
 * endpoints, the opposite vertex, cutMany and nowTriangle pass between these methods through
 * fields, so the calls must stay in this order.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using HullDelaunayVoronoi.Delaunay;
using HullDelaunayVoronoi.Primitives;
using UnityEngine.UI.Extensions;

namespace HullDelaunayVoronoi
{
    public class AreaDelaunay2D : MonoBehaviour
    {
        DelaunayTriangulation2   delaunay;
        public Map_Area map_Area;

        /// <summary>
        /// Per-call tally: outsideNodeList holds each node seen so far, countList holds how many
        /// cells it has appeared in at the same index, and isNeedJitterList holds one flag per
        /// vertex of the current cell, so it must already have at least three entries.
        /// </summary>
        public List<Map_Node> outsideNodeList = new List<Map_Node>();
        public List<int> countList = new List<int>();
        int index;
        public List<bool> isNeedJitterList = new List<bool>();

        public Map_Triangle nowTriangle;

        [Header("Jitter ================================================")]
        public float standardLength;
        public int cutMany;

        public float widthMin;
        public float widthMax;

        public float heightMin;
        public float heightMax;

        /// <summary>
        /// Reused scratch: it holds segment widths first, then offset heights, within one
        /// JitterWork call.
        /// </summary>
        public List<float> randList = new List<float>();
        float randTotal;
        float randSum;

        public List<Vector3> posList = new List<Vector3>();

        public Vector3 dirVec3;
        Vector3 pos_Start;
        Vector3 pos_End;
        Vector3 pos_Other;

        public void OutputWork()
        {
            // The counts are cleared so that each call tallies only this area's nodes.
            outsideNodeList.Clear();
            countList.Clear();

            // The triangulation returns no cells for three or fewer points, so exactly three nodes
            // become one triangle directly.
            if(map_Area.nodeList_ForArea.Count == 3)
            {
                nowTriangle = new Map_Triangle();
                nowTriangle.nodeList.Add(map_Area.nodeList_ForArea[0]);
                nowTriangle.nodeList.Add(map_Area.nodeList_ForArea[1]);
                nowTriangle.nodeList.Add(map_Area.nodeList_ForArea[2]);
                map_Area.triangleList.Add(nowTriangle);
                return;
            }

            List<Vertex2> VertexList = new List<Vertex2>();
            for (int i = 0; i < map_Area.nodeList_ForArea.Count; i++)
            {
                VertexList.Add(new Vertex2(map_Area.nodeList_ForArea[i].pos.x, map_Area.nodeList_ForArea[i].pos.y));
            }

            delaunay = new DelaunayTriangulation2();
            delaunay.Generate(VertexList);

            foreach (var cell in delaunay.Cells)
            {
                CheckExist(cell, 0);
                CheckExist(cell, 1);
                CheckExist(cell, 2);
                AddJitterTriangle(cell);

                nowTriangle = new Map_Triangle();
                nowTriangle.map_Area = map_Area;
                nowTriangle.nodeList.Add(map_Area.nodeList_ForArea[cell.Simplex.Vertices[0].Id]);
                nowTriangle.nodeList.Add(map_Area.nodeList_ForArea[cell.Simplex.Vertices[1].Id]);
                nowTriangle.nodeList.Add(map_Area.nodeList_ForArea[cell.Simplex.Vertices[2].Id]);
                nowTriangle.vec3List.Add(map_Area.nodeList_ForArea[cell.Simplex.Vertices[0].Id].pos);
                nowTriangle.vec3List.Add(map_Area.nodeList_ForArea[cell.Simplex.Vertices[1].Id].pos);
                nowTriangle.vec3List.Add(map_Area.nodeList_ForArea[cell.Simplex.Vertices[2].Id].pos);
                map_Area.triangleList.Add(nowTriangle);
            }
        }

        void CheckExist(DelaunayCell<Vertex2> cell, int _index)
        {
            isNeedJitterList[_index] = false;
            // Nodes are compared by reference, so the same node reached from different cells maps
            // to one counter.
            index = outsideNodeList.FindIndex(a => a == map_Area.nodeList_ForArea[cell.Simplex.Vertices[_index].Id]);
            if (index == -1)
            {
                outsideNodeList.Add(map_Area.nodeList_ForArea[cell.Simplex.Vertices[_index].Id]);
                countList.Add(1);
                isNeedJitterList[_index] = true;
            }
            else 
            {
                countList[index]++;
                // The count grows in cell order, so a node is flagged in the first four cells that
                // contain it and not in later ones.
                if(countList[index] <= 4) isNeedJitterList[_index] = true;
            }
        }

        void AddJitterTriangle(DelaunayCell<Vertex2> cell)
        {
            if(isNeedJitterList[0] && isNeedJitterList[1])
            {
                // Edge length divided by standardLength, rounded, sets the segment count, with a
                // minimum of one. For example, length 10 with standardLength 3 gives round(3.33) =
                // 3.
                cutMany = Mathf.Max(1, Mathf.RoundToInt(Vector3.Distance(map_Area.nodeList_ForArea[cell.Simplex.Vertices[0].Id].pos, map_Area.nodeList_ForArea[cell.Simplex.Vertices[1].Id].pos) / standardLength));
                pos_Start = map_Area.nodeList_ForArea[cell.Simplex.Vertices[0].Id].pos;
                pos_End = map_Area.nodeList_ForArea[cell.Simplex.Vertices[1].Id].pos;
                pos_Other = map_Area.nodeList_ForArea[cell.Simplex.Vertices[2].Id].pos;
                JitterWork();
            }
            if(isNeedJitterList[1] && isNeedJitterList[2])
            {
                cutMany = Mathf.Max(1, Mathf.RoundToInt(Vector3.Distance(map_Area.nodeList_ForArea[cell.Simplex.Vertices[1].Id].pos, map_Area.nodeList_ForArea[cell.Simplex.Vertices[2].Id].pos) / standardLength));
                pos_Start = map_Area.nodeList_ForArea[cell.Simplex.Vertices[1].Id].pos;
                pos_End = map_Area.nodeList_ForArea[cell.Simplex.Vertices[2].Id].pos;
                pos_Other = map_Area.nodeList_ForArea[cell.Simplex.Vertices[0].Id].pos;
                JitterWork();
            }
            if(isNeedJitterList[2] && isNeedJitterList[0])
            {
                cutMany = Mathf.Max(1, Mathf.RoundToInt(Vector3.Distance(map_Area.nodeList_ForArea[cell.Simplex.Vertices[2].Id].pos, map_Area.nodeList_ForArea[cell.Simplex.Vertices[0].Id].pos) / standardLength));
                pos_Start = map_Area.nodeList_ForArea[cell.Simplex.Vertices[2].Id].pos;
                pos_End = map_Area.nodeList_ForArea[cell.Simplex.Vertices[0].Id].pos;
                pos_Other = map_Area.nodeList_ForArea[cell.Simplex.Vertices[1].Id].pos;
                JitterWork();
            }
        }

        /// <summary>
        /// Returns the unit perpendicular (dy, -dx) of the edge, flipped when needed so it points
        /// away from pos_Other. The side pos_Other lies on is found from the sign of its offset from
        /// pos_Start along that perpendicular.
        /// </summary>
        Vector3 Get90Vec3()
        {
            Vector3 output = Vector3.zero;
            Vector3 normalVec3 = pos_End - pos_Start;

            output.x = normalVec3.y;
            output.y = -normalVec3.x;

            if(output.x * (pos_Other.x - pos_Start.x) + output.y * (pos_Other.y - pos_Start.y) > 0)
            {
                output.x *= -1;
                output.y *= -1;
            }
            // For a zero-length edge the perpendicular is zero and stays zero after Normalize, so
            // the strip gets no offset.
            output.Normalize();
            return output;
        }

        void JitterWork()
        {
            dirVec3 = Vector3.Normalize(Get90Vec3());

            posList.Clear();
            randList.Clear();
            randTotal = 0;
            randSum = 0;

            // Example with cutMany 3 and widths 1, 2, 1: the total is 4, the normalised shares are
            // .25, .5, .25, and the cumulative sums .25, .75, 1 place the cut points. posList is
            // then start, the 25% point, the 75% point and end, which is four points.
            for(int i = 0; i < cutMany; i++)
            {
                randList.Add(UnityEngine.Random.Range(widthMin, widthMax));
            }

            for(int i = 0; i < randList.Count; i++)
            {
                randTotal += randList[i];
            }

            posList.Add(pos_Start);
            for(int i = 0; i < randList.Count; i++)
            {
                randList[i] /= randTotal;
                randSum += randList[i];
                posList.Add(Vector3.Lerp(pos_Start, pos_End, randSum));
            }

            randList.Clear();
            randTotal = 0;

            // Each cut point, including both ends, gets its own random offset height along
            // dirVec3.
            for(int i = 0; i < posList.Count; i++)
            {
                randList.Add(UnityEngine.Random.Range(heightMin, heightMax));
            }

            for(int i = 0; i < randList.Count; i++)
            {
                randTotal += randList[i];
            }

            // Each segment becomes a four-point shape between the edge and its offset copy. The
            // first segment keeps its start on the edge and the last keeps its end on the edge, so
            // the strip meets the edge's corners, and those shapes repeat a point. With cutMany 1
            // there is only i = 0, so the first branch is taken and the far end is offset.
            for(int i = 0; i < posList.Count - 1; i++)
            {
                nowTriangle = new Map_Triangle();
                if(i == 0)
                {
                    nowTriangle.vec3List.Add(posList[i]);
                    nowTriangle.vec3List.Add(posList[i + 1] + (dirVec3 * randList[i + 1]));
                    nowTriangle.vec3List.Add(posList[i + 1]);
                    nowTriangle.vec3List.Add(posList[i]);
                }
                else if(i == posList.Count - 2)
                {
                    nowTriangle.vec3List.Add(posList[i] + (dirVec3 * randList[i]));
                    nowTriangle.vec3List.Add(posList[i + 1]);
                    nowTriangle.vec3List.Add(posList[i + 1]);
                    nowTriangle.vec3List.Add(posList[i]);
                }
                else
                {
                    nowTriangle.vec3List.Add(posList[i] + (dirVec3 * randList[i]));
                    nowTriangle.vec3List.Add(posList[i + 1] + (dirVec3 * randList[i + 1]));
                    nowTriangle.vec3List.Add(posList[i + 1]);
                    nowTriangle.vec3List.Add(posList[i]);
                }
                map_Area.triangleList.Add(nowTriangle);
            }
        }

    }
}
