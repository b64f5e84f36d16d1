/*
 * Declares a Unity component that has fields only and no methods. They are a vertex count
 * defaulting to 1000, a seed, a size defaulting to 10, a triangulation, a line material, an area
 * and triangle outputs.
 */
using UnityEngine;
using System.Collections.Generic;
using HullDelaunayVoronoi.Delaunay;
using HullDelaunayVoronoi.Primitives;
using UnityEngine.UI.Extensions;

namespace HullDelaunayVoronoi
{
    public class ExampleDelaunay2D : MonoBehaviour
    {
        public int NumberOfVertices = 1000;
        public int seed;
        public float size = 10;

        DelaunayTriangulation2   delaunay;
        Material lineMaterial;

        public Map_Area map_Area;

        public List<Map_Triangle> OutputList_Triangle;
        public Map_Triangle nowTriangle;
    }

}
