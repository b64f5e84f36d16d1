// Supplies the vertex interface of the bundled HullDelaunayVoronoi library, which the repository lacks.
namespace HullDelaunayVoronoi.Primitives
{
    /// <summary>
    /// A point of any dimension. The triangulations resize Position in place (a 2D point is lifted
    /// to 3D and trimmed back), so the setter must take arrays of any length.
    /// </summary>
    public interface IVertex
    {
        /// <summary>
        /// Number of components in Position.
        /// </summary>
        int Dimension { get; }

        /// <summary>
        /// Set by ConvexHull.Generate to the position in the input list when assignIds is true.
        /// </summary>
        int Id { get; set; }

        float[] Position { get; set; }

        /// <summary>
        /// Sum of squares of Position, read live.
        /// </summary>
        float SqrMagnitude { get; }
    }
}
