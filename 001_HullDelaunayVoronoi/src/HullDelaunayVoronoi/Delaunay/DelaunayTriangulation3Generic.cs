// Supplies the generic 3D Delaunay triangulation of the bundled HullDelaunayVoronoi library, which the repository lacks.
using System;
using System.Collections.Generic;
using HullDelaunayVoronoi.Primitives;
using HullDelaunayVoronoi.Hull;

namespace HullDelaunayVoronoi.Delaunay
{
    /// <summary>
    /// 3次元のDelaunay図: the 3D counterpart of DelaunayTriangulation2. Points are lifted to
    /// (x, y, z, x²+y²+z²), and the lower faces of their 4D hull are the Delaunay tetrahedra.
    /// </summary>
    /// <typeparam name="VERTEX">IVertex</typeparam>
    public class DelaunayTriangulation3<VERTEX> : DelaunayTriangulation<VERTEX> where VERTEX : class, IVertex, new ()
    {
        public DelaunayTriangulation3()
            : base(3)
        {
            // One shared 4×4 buffer per instance, as in the 2D version.
            m_matrixBuffer = new double[4, 4];
        }

        /// <summary>
        /// Needs more than four points; with fewer, Cells stays empty. The caller's vertices are
        /// lifted in place and restored.
        /// </summary>
        public override void Generate(IList<VERTEX> input, bool assignIds = true, bool checkInput = false)
        {
            Clear();
            if (input.Count <= Dimension + 1)
                return;

            var count = input.Count;
            for (int i = 0; i < count; i++)
            {
                float sqrMag = input[i].SqrMagnitude;
                var newArray = input[i].Position;
                Array.Resize(ref newArray, Dimension + 1);
                newArray[Dimension] = sqrMag;
                input[i].Position = newArray;
            }
            var dhull = new ConvexHull<VERTEX>(Dimension + 1);
            dhull.Generate(input, assignIds, checkInput);
            for (int i = 0; i < count; i++)
            {
                var newArray = input[i].Position;
                Array.Resize(ref newArray, Dimension);
                input[i].Position = newArray;
            }

            this.Vertices = new List<VERTEX>(dhull.Vertices);
            for (int i = 0; i < Dimension; i++)
                this.Centroid.Position[i] = dhull.Centroid[i];

            count = dhull.Simplexs.Count;
            for (int i = 0; i < count; i++)
            {
                var tetra = dhull.Simplexs[i];
                // Upper and vertical faces are unlinked from their neighbours and dropped.
                if (tetra.Normal[Dimension] >= 0)
                {
                    for (int j = 0; j < tetra.Adjacent.Length; j++)
                    {
                        if (tetra.Adjacent[j] != null)
                            tetra.Adjacent[j].Remove(tetra);
                    }
                    continue;
                }
                Cells.Add(CreateCell(tetra));
            }
        }

        #region private
        private double[,] m_matrixBuffer;

        /// <summary>
        /// Determinant of m_matrixBuffer by cofactor expansion along row 0.
        /// </summary>
        private double Determinant()
        {
            double det = 0;
            for (int k = 0; k < 4; k++)
            {
                int c0 = k == 0 ? 1 : 0;
                int c1 = k <= 1 ? 2 : 1;
                int c2 = k <= 2 ? 3 : 2;
                double minor =
                    m_matrixBuffer[1, c0] * (m_matrixBuffer[2, c1] * m_matrixBuffer[3, c2] - m_matrixBuffer[2, c2] * m_matrixBuffer[3, c1])
                    - m_matrixBuffer[1, c1] * (m_matrixBuffer[2, c0] * m_matrixBuffer[3, c2] - m_matrixBuffer[2, c2] * m_matrixBuffer[3, c0])
                    + m_matrixBuffer[1, c2] * (m_matrixBuffer[2, c0] * m_matrixBuffer[3, c1] - m_matrixBuffer[2, c1] * m_matrixBuffer[3, c0]);
                det += (k % 2 == 0 ? 1 : -1) * m_matrixBuffer[0, k] * minor;
            }
            return det;
        }

        /// <summary>
        /// Circumsphere of a tetrahedron. With s = x²+y²+z²: a = |x y z 1|, Dx = |s y z 1|,
        /// Dy = −|s x z 1|, Dz = |s x y 1| and c = |s x y z|; the centre is (Dx, Dy, Dz) / 2a and
        /// the radius √(Dx²+Dy²+Dz²−4ac) / 2|a|.
        /// </summary>
        private DelaunayCell<VERTEX> CreateCell(Simplex<VERTEX> simplex)
        {
            var verts = simplex.Vertices;
            double[] x = new double[4], y = new double[4], z = new double[4], sq = new double[4];
            double[] one = { 1, 1, 1, 1 };
            for (int i = 0; i < 4; i++)
            {
                x[i] = verts[i].Position[0];
                y[i] = verts[i].Position[1];
                z[i] = verts[i].Position[2];
                sq[i] = x[i] * x[i] + y[i] * y[i] + z[i] * z[i];
            }

            double a = Determinant(x, y, z, one);
            double dx = Determinant(sq, y, z, one);
            double dy = -Determinant(sq, x, z, one);
            double dz = Determinant(sq, x, y, one);
            double c = Determinant(sq, x, y, z);

            float[] center = new float[3];
            center[0] = (float)(dx / (2 * a));
            center[1] = (float)(dy / (2 * a));
            center[2] = (float)(dz / (2 * a));
            float radius = (float)(Math.Sqrt(dx * dx + dy * dy + dz * dz - 4 * a * c) / (2 * Math.Abs(a)));

            return new DelaunayCell<VERTEX>(simplex, center, radius);
        }

        /// <summary>
        /// Puts the four arrays into the buffer as its columns and returns the determinant.
        /// </summary>
        private double Determinant(double[] col0, double[] col1, double[] col2, double[] col3)
        {
            for (int i = 0; i < 4; i++)
            {
                m_matrixBuffer[i, 0] = col0[i];
                m_matrixBuffer[i, 1] = col1[i];
                m_matrixBuffer[i, 2] = col2[i];
                m_matrixBuffer[i, 3] = col3[i];
            }
            return Determinant();
        }
        #endregion
    }
}
