// Supplies the 2D vertex of the bundled HullDelaunayVoronoi library, which the repository lacks.
namespace HullDelaunayVoronoi.Primitives
{
    /// <summary>
    /// A 2D point. Position starts with two components, but the 2D triangulation lengthens it to
    /// three while it builds the hull.
    /// </summary>
    public class Vertex2 : IVertex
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

        public Vertex2()
        {
            Position = new float[2];
        }

        public Vertex2(float x, float y)
        {
            Position = new float[] { x, y };
        }
    }
}
