using HullDelaunayVoronoi.Primitives;

namespace HullDelaunayVoronoi.Delaunay
{
    /// <summary>
    /// A delaunay cell
    /// Contains a simplex and a circumcenter of the simplex
    /// </summary>
    public class DelaunayCell<VERTEX> where VERTEX : class, IVertex, new ()
    {
        /// <summary>
        /// VERTEX
        /// </summary>
        /// <param name="simplex">Simplex</param>
        /// <param name="circumCenter">Circumcenter</param>
        /// <param name="radius">Radius</param>
        public DelaunayCell(Simplex<VERTEX> simplex, float[] circumCenter, float radius)
        {
            // The circumcenter is stored as a new VERTEX whose Position is set to the given array.
            // Radius is the circumcircle radius.
            Simplex = simplex;
            CircumCenter = new VERTEX();
            var temp = CircumCenter;            
            temp.Position = circumCenter;
            Radius = radius;
        }

        /// <summary>
        /// Simplex
        /// </summary>
        public Simplex<VERTEX> Simplex { get; private set; }

        /// <summary>
        /// Circumcenter of Simplex
        /// </summary>
        public VERTEX CircumCenter { get; private set; }

        /// <summary>
        /// Radius of Circumcenter
        /// </summary>
        public float Radius { get; private set; }
    }    
}
