// Supplies the simplex (hull face) of the bundled HullDelaunayVoronoi library, which the repository lacks.
namespace HullDelaunayVoronoi.Primitives
{
    /// <summary>
    /// One face of a convex hull: Dimension vertices, a unit outward normal, and its neighbours.
    /// Adjacent[i] is the face across the ridge that leaves out Vertices[i]; it may be null.
    /// </summary>
    public class Simplex<VERTEX> where VERTEX : class, IVertex, new ()
    {
        public VERTEX[] Vertices { get; private set; }

        public Simplex<VERTEX>[] Adjacent { get; private set; }

        public float[] Normal { get; private set; }

        public Simplex(int dimension)
        {
            Vertices = new VERTEX[dimension];
            Adjacent = new Simplex<VERTEX>[dimension];
            Normal = new float[dimension];
        }

        /// <summary>
        /// Clears the Adjacent slot that points at simplex; false when none does.
        /// </summary>
        public bool Remove(Simplex<VERTEX> simplex)
        {
            for (int i = 0; i < Adjacent.Length; i++)
            {
                if (Adjacent[i] == simplex)
                {
                    Adjacent[i] = null;
                    return true;
                }
            }
            return false;
        }
    }
}
