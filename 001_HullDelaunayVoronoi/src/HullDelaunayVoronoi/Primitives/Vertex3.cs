// Supplies the 3D vertex of the bundled HullDelaunayVoronoi library, which the repository lacks.
namespace HullDelaunayVoronoi.Primitives
{
    /// <summary>
    /// A 3D point. Position starts with three components, but the 3D triangulation lengthens it to
    /// four while it builds the hull.
    /// </summary>
    public class Vertex3 : IVertex
    {
        public int Dimension { get { return Position.Length; } }

        public int Id { get; set; }

        public float[] Position { get; set; }

        public float SqrMagnitude
        {
            get
            {
                float sum = 0;
                for (int i = 0; i < Position.Length; i++)
                    sum += Position[i] * Position[i];
                return sum;
            }
        }

        public Vertex3()
        {
            Position = new float[3];
        }

        public Vertex3(float x, float y, float z)
        {
            Position = new float[] { x, y, z };
        }
    }
}
