/*
 * Builds a 2D Delaunay triangulation by lifting each point to (x, y, x²+y²), taking the 3D convex
 * hull and keeping only the hull faces whose normal points down in the lifted axis. Generate grows
 * each input Position to three entries for the hull and then shrinks it back to two. It keeps the
 * hull's vertices and the x,y of its centroid. CreateCell then turns each kept face into a cell
 * with its circumcentre and radius, using m_matrixBuffer as shared scratch, so calls on one
 * instance must not overlap.
 */
using System;
using System.Collections.Generic;
using HullDelaunayVoronoi.Primitives;
using HullDelaunayVoronoi.Hull;

namespace HullDelaunayVoronoi.Delaunay
{
    public class DelaunayTriangulation2 : DelaunayTriangulation2<Vertex2>
    {
        
    }

    /// <summary>
    /// 2次元のDelaunay図
    /// </summary>
    /// <typeparam name="VERTEX">IVertex</typeparam>
    public class DelaunayTriangulation2<VERTEX> : DelaunayTriangulation<VERTEX> where VERTEX : class, IVertex, new ()
    {
        /// <summary>
        /// 初期化用コンストラクタ
        /// </summary>
        public DelaunayTriangulation2()
            : base(2)
        {            
            m_matrixBuffer = new float[3, 3];
        }

        /// <summary>
        /// 3次元空間を含む可能性のある点群からDelaunay分割を行います．
        /// </summary>
        /// <param name="input">点群 (インスタンス化可能なVertexを要素として持つIList)．</param> 
        /// <param name="assignIds">点群にIDを付与するオプション．デフォルトはtrue．</param>
        /// <param name="checkInput">3次元以上の空間を含むことを事前確認するオプション．デフォルトはfalse</param>
        public override void Generate(IList<VERTEX> input, bool assignIds = true, bool checkInput = false)
        {
            Clear();

            // With three or fewer points it returns with no cells, so a lone triangle yields an
            // empty Cells list.
            if (input.Count <= Dimension + 1)

                return;



            //凸包を作る
            var count = input.Count;
            for (int i = 0; i < count; i++)
            {
                // The squared magnitude is read while Position still has two entries. For example,
                // (3, 4) is lifted to (3, 4, 25).
                float sqrMag = input[i].SqrMagnitude;
                var newArray = input[i].Position;
                Array.Resize(ref newArray, Dimension + 1);
                var toInput = input[i];
                toInput.Position = newArray;
                input[i].Position[Dimension] = sqrMag;
            }
            var dhull = new ConvexHull<VERTEX>(Dimension + 1);
            dhull.Generate(input,assignIds,checkInput);
            // Array.Resize keeps the leading entries, so this restores the original x, y.
            for (int i = 0; i < count; i++)
            {
                var newArray = input[i].Position;
                Array.Resize(ref newArray, Dimension);
                var toInput = input[i];
                toInput.Position = newArray;
            }

            this.Vertices = new List<VERTEX>(dhull.Vertices);


            this.Centroid.Position[0] = dhull.Centroid[0];
            this.Centroid.Position[1] = dhull.Centroid[1];

            //ドロネー分割を出力
            count = dhull.Simplexs.Count;
            for (int i = 0; i < count; i++)
            {
                var tetra = dhull.Simplexs[i];
                // Faces whose normal has a non-negative lifted component lie on the upper hull and
                // are not Delaunay triangles. Each one is removed from its neighbours' adjacency
                // before it is skipped.
                if (tetra.Normal[Dimension] >= 0)
                {
                    for (int j = 0; j < tetra.Adjacent.Length; j++)
                    {
                        if (tetra.Adjacent[j] != null)
                            tetra.Adjacent[j].Remove(tetra);
                    }
                    continue;
                }
                var cell = CreateCell(tetra);
                Cells.Add(cell);
            }
        }

        #region private
        /// <summary>
        /// 行列式を求めるバッファmatrix3
        /// </summary>
        private float[,] m_matrixBuffer;

        /// <summary>
        /// 行列式を求める
        /// </summary>
        private float Determinant()
        {
            // Cofactor expansion of the 3x3 buffer along row 0.
            float m11xm22 = m_matrixBuffer[1, 1] * m_matrixBuffer[2, 2];
            float m12xm21 = m_matrixBuffer[1, 2] * m_matrixBuffer[2, 1];
            float m12xm20 = m_matrixBuffer[1, 2] * m_matrixBuffer[2, 0];
            float m10xm22 = m_matrixBuffer[1, 0] * m_matrixBuffer[2, 2];
            float m10xm21 = m_matrixBuffer[1, 0] * m_matrixBuffer[2, 1];
            float m11xm20 = m_matrixBuffer[1, 1] * m_matrixBuffer[2, 0];
            float det1 = (m11xm22 - m12xm21);
            float det2 = (m12xm20 - m10xm22);
            float det3 = (m10xm21 - m11xm20);
            float det = m_matrixBuffer[0, 0] * det1 + m_matrixBuffer[0, 1] * det2 + m_matrixBuffer[0, 2] * det3;
            return det;
        }

        /// <summary>
        /// 3角形のDelaunayセル計算
        /// </summary>
        private DelaunayCell<VERTEX> CreateCell(Simplex<VERTEX> simplex)
        {
            // With rows (x, y, 1), invA is twice the signed triangle area. Collinear points give
            // zero, which makes the centre and radius non-finite.
            var verts = simplex.Vertices;
            for (int i = 0; i < 3; i++)
            {
                m_matrixBuffer[i, 0] = verts[i].Position[0];
                m_matrixBuffer[i, 1] = verts[i].Position[1];
                m_matrixBuffer[i, 2] = 1;
            }
            float invA = Determinant();

            for (int i = 0; i < 3; i++)
            {
                // Columns are swapped one at a time, giving columns (s, y, 1) for Dx, (s, x, 1)
                // for Dy and (s, x, y) for Dw, where s = x²+y². Each step overwrites only one
                // column of the previous matrix.
                m_matrixBuffer[i, 0] = verts[i].SqrMagnitude;
            }
            float Dx = -Determinant();
            for (int i = 0; i < 3; i++)
            {
                m_matrixBuffer[i, 1] = verts[i].Position[0];
            }
            float Dy = Determinant();

            for (int i = 0; i < 3; i++)
            {
                m_matrixBuffer[i, 2] = verts[i].Position[1];
            }
            float Dw = -Determinant();
            // Worked case (0,0), (2,0), (0,2): invA = 4, Dx = -8, Dy = -8, Dw = 0. The centre is
            // (-1/8)·(-8, -8) = (1, 1), and the radius is (1/8)·√128 = √2.
            float invInvA = (-1.0f / (2 * invA));
            float[] center = new float[2];
            center[0] = invInvA * Dx;
            center[1] = invInvA * Dy;
            float radius = Math.Abs(invInvA) * (float)Math.Sqrt(Dx * Dx + Dy * Dy - 4.0 * invA * Dw);



            return new DelaunayCell<VERTEX>(simplex, center, radius);
        }
        #endregion

    }

}
