using System.Collections.Generic;
using HullDelaunayVoronoi.Primitives;

namespace HullDelaunayVoronoi.Delaunay
{
    /// <summary>
    /// Delaunay triangulation interface
    /// </summary>
    /// <typeparam name="VERTEX">インスタンス化可能なVertex</typeparam>
    public interface IDelaunayTriangulation<VERTEX> where VERTEX : class, IVertex, new ()
    {
        /// <summary>
        /// Generate replaces earlier results. In the 2D version, assignIds and checkInput are
        /// passed on to the hull step.
        /// </summary>
        void Generate(IList<VERTEX> input, bool assignIds = true, bool checkInput = false);
    }

    /// <summary>
    /// Delaunay triangulation
    /// </summary>
    /// <typeparam name="VERTEX">インスタンス化可能なVertex</typeparam>
    public abstract class DelaunayTriangulation<VERTEX> : IDelaunayTriangulation<VERTEX> where VERTEX : class, IVertex, new ()
    {
        /// <summary>
        /// Retrieves the Vertices or control points of the Triangulation 
        /// </summary>
        public IList<VERTEX> Vertices { get; protected set; }

        /// <summary>
        /// Retrieves all the cells of the Triangulation 
        /// </summary>
        public IList<DelaunayCell<VERTEX>> Cells { get; protected set; }

        /// <summary>
        /// Retrieves the Centroid of the triangulation 
        /// </summary>
        public VERTEX Centroid { get; private set; }

        /// <summary>
        /// Number of dimensions of this triangulation
        /// </summary>
        public int Dimension { get; private set; }

        /// <summary>
        /// Generates the Delaunay triangulation of the inpute cloud of points 
        /// </summary>
        /// <param name="input">List of points to triangulate</param>
        /// <param name="assignIds">Assigns a numerical id to all the points </param>
        /// <param name="checkInput">Performs a sanity check in the input to detect if we have a point cloud of more than one subspace</param>
        public abstract void Generate(IList<VERTEX> input, bool assignIds = true, bool checkInput = false);

        /// <summary>
        /// 初期化用コンストラクタ
        /// </summary>
        /// <param name="dimension">n次元Voronoi図の次元数</param>
        public DelaunayTriangulation(int dimension)
        {
            // Dimension is fixed per instance. The 2D subclass builds its lifted hull in Dimension
            // + 1.
            Dimension = dimension;
            Vertices = new List<VERTEX>();
            Cells = new List<DelaunayCell<VERTEX>>();
            Centroid = new VERTEX();
        }

        /// <summary>
        /// Clears all
        /// </summary>
        public virtual void Clear()
        {
            // Cells and Vertices are emptied in place, so callers holding these lists see them
            // empty. Centroid is replaced, so an older reference keeps its values.
            Cells.Clear();
            Vertices.Clear();
            Centroid = new VERTEX();
        }

    }
}
