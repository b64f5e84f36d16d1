/*
 * Checks the 2D Delaunay triangulation used by the map and MapManager's two steps that add area
 * nodes. The point sets are small enough to work out by hand: five points forming a square with a
 * peak above it, and a 5 × 5 grid. BuildMap places the same five-point shape, scaled by 100 and
 * moved to (1000, 540), as map nodes, so the Voronoi step's circumcentres follow from the first
 * test's. Near and Area are tolerance and triangle-area helpers for the asserts.
 */
using System.Collections.Generic;
using System.Linq;
using Host;
using HullDelaunayVoronoi;
using HullDelaunayVoronoi.Delaunay;
using HullDelaunayVoronoi.Primitives;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // Map generation: the Delaunay areas, and the Voronoi and hull nodes MapManager adds.
    public class MapGeometryTests : GameTest
    {
        [Fact]
        public void TriangulatesAHandfulOfPoints()
        {
            List<Vertex2> points = new List<Vertex2> { new Vertex2(0, 0), new Vertex2(2, 0), new Vertex2(0, 2), new Vertex2(2, 2), new Vertex2(1, 3) };
            DelaunayTriangulation2 delaunay = new DelaunayTriangulation2();

            delaunay.Generate(points);

            // The square splits along a diagonal into two triangles, both with circumcentre (1, 1)
            // and radius √2 ≈ 1.41421; the peak (1, 3) adds one triangle over (0, 2) and (2, 2),
            // with centre (1, 2) and radius 1.
            Assert.Equal(3, delaunay.Cells.Count);
            // Generate numbers the vertices in list order.
            Assert.Equal(new[] { 0, 1, 2, 3, 4 }, points.Select(p => p.Id));
            Assert.Equal(2, delaunay.Cells.Count(c => Near(c.CircumCenter, 1, 1) && System.Math.Abs(c.Radius - 1.41421f) < 1e-3f));
            Assert.Single(delaunay.Cells, c => Near(c.CircumCenter, 1, 2) && System.Math.Abs(c.Radius - 1f) < 1e-3f);
            Assert.All(points, p => Assert.Equal(2, p.Position.Length));
        }

        [Fact]
        public void TriangulatesAGridOfCocircularPoints()
        {
            List<Vertex2> points = new List<Vertex2>();
            for (int x = 0; x < 5; x++)
            {
                for (int y = 0; y < 5; y++)
                {
                    points.Add(new Vertex2(x, y));
                }
            }
            DelaunayTriangulation2 delaunay = new DelaunayTriangulation2();

            delaunay.Generate(points);

            // Each of the 16 unit squares gives two triangles, 32 in all; its four corners lie on
            // one circle, so either diagonal may be chosen, but the count and the total area 16
            // stay the same.
            Assert.Equal(32, delaunay.Cells.Count);
            Assert.Equal(16.0, delaunay.Cells.Sum(c => Area(c.Simplex.Vertices)), 3);
        }

        [Fact]
        public void VoronoiStepAddsANodeAtEachCircumcentreWithItsThreeNodes()
        {
            MapManager map = BuildMap();
            map.voronoi = SceneFile.Add<MapVoronoi2D>("Voronoi");

            map.AddForArea_Voronoi();

            // Three triangles give three circumcentres: (1100, 640) twice for the square's halves
            // and (1100, 740) for the peak's triangle, made of nodes 2, 3 and 4.
            Assert.Equal(3, map.nodeList_ForArea.Count);
            Map_Node top = Assert.Single(map.nodeList_ForArea, n => Near(n.pos, 1100, 740));
            Assert.Equal(new[] { 2, 3, 4 }, top.delaunayNodeList.Select(n => map.nodeList.IndexOf(n)).OrderBy(i => i));
            Assert.All(map.nodeList_ForArea, n => Assert.Equal(-1, n.groupIndex));
            Assert.Equal(2, map.nodeList_ForArea.Count(n => Near(n.pos, 1100, 640)));
        }

        [Fact]
        public void HullStepPushesEachCornerOutFromTheCentreBySize()
        {
            MapManager map = BuildMap();
            map.hull = SceneFile.Add<MapConvexHull2D>("Hull");

            map.AddForArea_Hull();

            // All five nodes lie on the convex hull, so each gives one pushed-out area node.
            Assert.Equal(5, map.nodeList_ForArea.Count);
            Assert.All(map.nodeList_ForArea, n => Assert.True(n.isFromHull));
            // The corner at (1000, 540) lies right of the centre (960, 540): it moves 10 to the right.
            Assert.Single(map.nodeList_ForArea, n => Near(n.pos, 1010, 540));
        }

        // Five nodes around the screen centre, each of size 10, with the node prefab the map loads.
        static MapManager BuildMap()
        {
            SceneFile.Prefab<Map_Node>("Prefabs/Node");
            MapManager map = SceneFile.Add<MapManager>("MapManager");
            float[,] at = { { 1000, 540 }, { 1200, 540 }, { 1000, 740 }, { 1200, 740 }, { 1100, 840 } };
            for (int i = 0; i < at.GetLength(0); i++)
            {
                Map_Node node = SceneFile.Add<Map_Node>("Node_" + i);
                node.transform.position = new Vector3(at[i, 0], at[i, 1], 0);
                // Each node's size is 10, the distance the hull step pushes its corner out.
                node.size = 10;
                map.nodeList.Add(node);
            }
            return map;
        }

        static bool Near(Vertex2 v, float x, float y)
        {
            return System.Math.Abs(v.Position[0] - x) < 1e-3f && System.Math.Abs(v.Position[1] - y) < 1e-3f;
        }

        static bool Near(Vector3 v, float x, float y)
        {
            // Positions here are in screen units, so half a unit is close enough; Vertex2
            // comparisons use 1e-3.
            return System.Math.Abs(v.x - x) < 0.5f && System.Math.Abs(v.y - y) < 0.5f;
        }

        static double Area(Vertex2[] v)
        {
            // Half the absolute cross product of two edges: for (0, 0), (1, 0), (0, 1) it is |1·1
            // − 0·0| / 2 = 0.5.
            return System.Math.Abs((v[1].Position[0] - v[0].Position[0]) * (v[2].Position[1] - v[0].Position[1]) - (v[2].Position[0] - v[0].Position[0]) * (v[1].Position[1] - v[0].Position[1])) / 2;
        }
    }
}
