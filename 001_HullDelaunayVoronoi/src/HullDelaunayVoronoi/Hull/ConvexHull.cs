// Supplies the convex hull of the bundled HullDelaunayVoronoi library, which the repository lacks.
using System;
using System.Collections.Generic;
using HullDelaunayVoronoi.Primitives;

namespace HullDelaunayVoronoi.Hull
{
    /// <summary>
    /// Convex hull in any dimension, built incrementally: a first simplex, then each remaining
    /// point removes the faces it sees and joins the horizon ridges to itself. Work is done in
    /// double, with a tolerance relative to the largest coordinate. A point that sees no face
    /// beyond the tolerance (inside, on the surface, or a duplicate) is left out. Coplanar
    /// neighbours stay separate simplexes, so four co-circular points lifted by the 2D Delaunay
    /// give two triangles. Flat input (one dimension short) gives a two-sided hull: each face
    /// twice, with opposite normals.
    /// </summary>
    public class ConvexHull<VERTEX> where VERTEX : class, IVertex, new ()
    {
        public int Dimension { get; private set; }

        /// <summary>
        /// Input vertices that lie on the hull, in input order; the caller's own objects.
        /// </summary>
        public IList<VERTEX> Vertices { get; private set; }

        /// <summary>
        /// Faces with outward normals. Empty when the input spans fewer than Dimension dimensions.
        /// </summary>
        public IList<Simplex<VERTEX>> Simplexs { get; private set; }

        /// <summary>
        /// Mean of Vertices (of the whole input when there is no hull).
        /// </summary>
        public float[] Centroid { get; private set; }

        public ConvexHull(int dimension)
        {
            Dimension = dimension;
            Vertices = new List<VERTEX>();
            Simplexs = new List<Simplex<VERTEX>>();
            Centroid = new float[dimension];
        }

        /// <summary>
        /// Replaces earlier results. assignIds sets each input vertex's Id to its position in the
        /// list; checkInput throws when a vertex has another number of components than Dimension.
        /// </summary>
        public void Generate(IList<VERTEX> input, bool assignIds = true, bool checkInput = false)
        {
            Vertices = new List<VERTEX>();
            Simplexs = new List<Simplex<VERTEX>>();
            Centroid = new float[Dimension];

            int count = input.Count;
            if (checkInput)
            {
                for (int i = 0; i < count; i++)
                {
                    if (input[i].Dimension != Dimension)
                        throw new ArgumentException("Vertex " + i + " has " + input[i].Dimension + " components, not " + Dimension + ".");
                }
            }
            if (assignIds)
            {
                for (int i = 0; i < count; i++)
                    input[i].Id = i;
            }

            points = new double[count][];
            double maxAbs = 0;
            for (int i = 0; i < count; i++)
            {
                points[i] = new double[Dimension];
                for (int j = 0; j < Dimension; j++)
                {
                    points[i][j] = input[i].Position[j];
                    maxAbs = Math.Max(maxAbs, Math.Abs(points[i][j]));
                }
            }
            epsilon = Math.Max(maxAbs, 1.0) * 1e-10;

            List<Face> faces = BuildFirstSimplex();
            if (faces == null)
            {
                SetCentroid(input, null);
                return;
            }

            bool[] used = new bool[points.Length];
            for (int i = 0; i < first.Length; i++)
                used[first[i]] = true;
            for (int i = 0; i < count; i++)
            {
                if (!used[i])
                    faces = AddPoint(faces, i);
            }
            if (points.Length > count)
                faces = FlatFaces(faces, count);

            // Output: one Simplex per face, then neighbours through the face-to-simplex map.
            var simplexOf = new Dictionary<Face, Simplex<VERTEX>>();
            bool[] onHull = new bool[count];
            for (int i = 0; i < faces.Count; i++)
            {
                var simplex = new Simplex<VERTEX>(Dimension);
                for (int j = 0; j < Dimension; j++)
                {
                    simplex.Vertices[j] = input[faces[i].vertices[j]];
                    simplex.Normal[j] = (float)faces[i].normal[j];
                    onHull[faces[i].vertices[j]] = true;
                }
                simplexOf.Add(faces[i], simplex);
                Simplexs.Add(simplex);
            }
            for (int i = 0; i < faces.Count; i++)
            {
                for (int j = 0; j < Dimension; j++)
                {
                    if (faces[i].adjacent[j] != null)
                        simplexOf[faces[i]].Adjacent[j] = simplexOf[faces[i].adjacent[j]];
                }
            }
            for (int i = 0; i < count; i++)
            {
                if (onHull[i])
                    Vertices.Add(input[i]);
            }
            SetCentroid(input, onHull);
        }

        #region private
        /// <summary>
        /// A face under construction. adjacent[i] is across the ridge without vertices[i].
        /// </summary>
        class Face
        {
            public int[] vertices;
            public Face[] adjacent;
            public double[] normal;
            public int visitStamp = -1;
            public bool isVisible;
        }

        double[][] points;
        double epsilon;
        int[] first;
        double[] interior;
        int stamp;

        void SetCentroid(IList<VERTEX> input, bool[] onHull)
        {
            int many = 0;
            double[] sum = new double[Dimension];
            for (int i = 0; i < input.Count; i++)
            {
                if (onHull != null && !onHull[i])
                    continue;
                many++;
                for (int j = 0; j < Dimension; j++)
                    sum[j] += points[i][j];
            }
            if (many == 0)
                return;
            for (int j = 0; j < Dimension; j++)
                Centroid[j] = (float)(sum[j] / many);
        }

        /// <summary>
        /// Picks Dimension + 1 points spanning the space: the two farthest apart along the widest
        /// axis, then each time the point farthest from the span of those chosen. Returns null
        /// when the points are flatter than the tolerance.
        /// </summary>
        List<Face> BuildFirstSimplex()
        {
            int count = points.Length;
            if (count < Dimension + 1)
                return null;

            double widest = -1;
            int low = 0, high = 0;
            for (int j = 0; j < Dimension; j++)
            {
                int lo = 0, hi = 0;
                for (int i = 1; i < count; i++)
                {
                    if (points[i][j] < points[lo][j]) lo = i;
                    if (points[i][j] > points[hi][j]) hi = i;
                }
                if (points[hi][j] - points[lo][j] > widest)
                {
                    widest = points[hi][j] - points[lo][j];
                    low = lo;
                    high = hi;
                }
            }
            if (widest <= epsilon)
                return null;

            first = new int[Dimension + 1];
            first[0] = low;
            first[1] = high;
            var basis = new List<double[]>();
            basis.Add(Normalized(Difference(points[high], points[low])));
            for (int k = 2; k <= Dimension; k++)
            {
                int best = -1;
                double bestLength = epsilon;
                double[] bestRest = null;
                for (int i = 0; i < count; i++)
                {
                    double[] rest = Difference(points[i], points[low]);
                    RemoveBasis(rest, basis);
                    double length = Math.Sqrt(Dot(rest, rest));
                    if (length > bestLength)
                    {
                        best = i;
                        bestLength = length;
                        bestRest = rest;
                    }
                }
                if (best == -1 && k == Dimension)
                {
                    // The input is flat (one dimension short). An extra apex point off its plane
                    // makes a pyramid whose base is the flat hull; FlatFaces keeps the base.
                    best = AddApex(basis, low, widest);
                    bestRest = Difference(points[best], points[low]);
                }
                if (best == -1)
                    return null;
                first[k] = best;
                basis.Add(Normalized(bestRest));
            }

            // The mean of the first simplex stays strictly inside the hull as it grows, so every
            // face normal is turned away from it.
            interior = new double[Dimension];
            for (int k = 0; k <= Dimension; k++)
            {
                for (int j = 0; j < Dimension; j++)
                    interior[j] += points[first[k]][j] / (Dimension + 1);
            }

            var faces = new List<Face>();
            for (int k = 0; k <= Dimension; k++)
            {
                var face = new Face();
                face.vertices = new int[Dimension];
                face.adjacent = new Face[Dimension];
                int n = 0;
                for (int m = 0; m <= Dimension; m++)
                {
                    if (m != k)
                        face.vertices[n++] = first[m];
                }
                SetNormal(face);
                faces.Add(face);
            }
            // Face k leaves out first[k]; the face across its ridge without first[m] is face m.
            for (int k = 0; k <= Dimension; k++)
            {
                for (int j = 0; j < Dimension; j++)
                    faces[k].adjacent[j] = faces[Array.IndexOf(first, faces[k].vertices[j])];
            }
            return faces;
        }

        /// <summary>
        /// Appends a point one width away from the flat input, along the direction that none of
        /// the basis vectors covers, and returns its index.
        /// </summary>
        int AddApex(List<double[]> basis, int low, double widest)
        {
            double[] best = null;
            double bestLength = 0;
            for (int axis = 0; axis < Dimension; axis++)
            {
                double[] rest = new double[Dimension];
                rest[axis] = 1;
                RemoveBasis(rest, basis);
                double length = Math.Sqrt(Dot(rest, rest));
                if (length > bestLength)
                {
                    best = rest;
                    bestLength = length;
                }
            }
            double[] apex = new double[Dimension];
            for (int j = 0; j < Dimension; j++)
                apex[j] = points[low][j] + best[j] / bestLength * widest;
            Array.Resize(ref points, points.Length + 1);
            points[points.Length - 1] = apex;
            return points.Length - 1;
        }

        /// <summary>
        /// For flat input: drops the faces that use the apex and returns the base faces twice,
        /// once with each normal direction, so the flat hull has two sides like a thin solid. Each
        /// boundary ridge links a base face to its own twin.
        /// </summary>
        List<Face> FlatFaces(List<Face> faces, int apex)
        {
            var result = new List<Face>();
            var twinOf = new Dictionary<Face, Face>();
            for (int i = 0; i < faces.Count; i++)
            {
                if (Array.IndexOf(faces[i].vertices, apex) != -1)
                    continue;
                var twin = new Face();
                twin.vertices = faces[i].vertices;
                twin.adjacent = new Face[Dimension];
                twin.normal = new double[Dimension];
                for (int j = 0; j < Dimension; j++)
                    twin.normal[j] = -faces[i].normal[j];
                twinOf.Add(faces[i], twin);
                result.Add(faces[i]);
            }
            int baseCount = result.Count;
            for (int i = 0; i < baseCount; i++)
            {
                Face face = result[i];
                Face twin = twinOf[face];
                for (int j = 0; j < Dimension; j++)
                {
                    Face next = face.adjacent[j];
                    if (next != null && twinOf.ContainsKey(next))
                    {
                        twin.adjacent[j] = twinOf[next];
                    }
                    else
                    {
                        face.adjacent[j] = twin;
                        twin.adjacent[j] = face;
                    }
                }
                result.Add(twin);
            }
            return result;
        }

        /// <summary>
        /// Adds point p when some face sees it, and returns the new face list.
        /// </summary>
        List<Face> AddPoint(List<Face> faces, int p)
        {
            Face start = null;
            double startDistance = epsilon;
            for (int i = 0; i < faces.Count; i++)
            {
                double distance = Distance(faces[i], p);
                if (distance > startDistance)
                {
                    start = faces[i];
                    startDistance = distance;
                }
            }
            if (start == null)
                return faces;

            // Visible faces are gathered outward from the one that sees p best, so they form one
            // connected patch.
            stamp++;
            var visible = new List<Face>();
            var queue = new Queue<Face>();
            start.visitStamp = stamp;
            start.isVisible = true;
            queue.Enqueue(start);
            while (queue.Count > 0)
            {
                Face face = queue.Dequeue();
                visible.Add(face);
                for (int j = 0; j < Dimension; j++)
                {
                    Face next = face.adjacent[j];
                    if (next == null || next.visitStamp == stamp)
                        continue;
                    next.visitStamp = stamp;
                    next.isVisible = Distance(next, p) > epsilon;
                    if (next.isVisible)
                        queue.Enqueue(next);
                }
            }

            // Each horizon ridge (visible face on one side, hidden face on the other) gets a new
            // face with p in the slot of the vertex the ridge leaves out.
            var created = new List<Face>();
            for (int i = 0; i < visible.Count; i++)
            {
                Face face = visible[i];
                for (int j = 0; j < Dimension; j++)
                {
                    Face hidden = face.adjacent[j];
                    if (hidden != null && hidden.visitStamp == stamp && hidden.isVisible)
                        continue;
                    var newFace = new Face();
                    newFace.vertices = (int[])face.vertices.Clone();
                    newFace.vertices[j] = p;
                    newFace.adjacent = new Face[Dimension];
                    newFace.adjacent[j] = hidden;
                    if (hidden != null)
                        hidden.adjacent[Array.IndexOf(hidden.adjacent, face)] = newFace;
                    SetNormal(newFace);
                    created.Add(newFace);
                }
            }

            // New faces meet each other along ridges that contain p; pair them by vertex set.
            var open = new Dictionary<string, (Face face, int slot)>();
            for (int i = 0; i < created.Count; i++)
            {
                Face face = created[i];
                for (int j = 0; j < Dimension; j++)
                {
                    if (face.vertices[j] == p)
                        continue;
                    string key = RidgeKey(face.vertices, j);
                    (Face face, int slot) other;
                    if (open.TryGetValue(key, out other))
                    {
                        face.adjacent[j] = other.face;
                        other.face.adjacent[other.slot] = face;
                        open.Remove(key);
                    }
                    else
                    {
                        open.Add(key, (face, j));
                    }
                }
            }

            var result = new List<Face>(faces.Count + created.Count);
            for (int i = 0; i < faces.Count; i++)
            {
                if (!(faces[i].visitStamp == stamp && faces[i].isVisible))
                    result.Add(faces[i]);
            }
            result.AddRange(created);
            return result;
        }

        static string RidgeKey(int[] vertices, int leaveOut)
        {
            var ids = new List<int>(vertices.Length - 1);
            for (int i = 0; i < vertices.Length; i++)
            {
                if (i != leaveOut)
                    ids.Add(vertices[i]);
            }
            ids.Sort();
            return string.Join(",", ids);
        }

        /// <summary>
        /// Signed distance of point p above the face's plane (positive outside).
        /// </summary>
        double Distance(Face face, int p)
        {
            double[] origin = points[face.vertices[0]];
            double sum = 0;
            for (int j = 0; j < Dimension; j++)
                sum += face.normal[j] * (points[p][j] - origin[j]);
            return sum;
        }

        /// <summary>
        /// The normal is the generalized cross product of the edge vectors from the first vertex,
        /// by cofactors, so its last component is exactly the orientation of the face projected
        /// along the last axis (zero for a vertical face). It is then turned away from the
        /// interior point and scaled to unit length.
        /// </summary>
        void SetNormal(Face face)
        {
            int rows = Dimension - 1;
            double[] origin = points[face.vertices[0]];
            double[,] edges = new double[rows, Dimension];
            for (int r = 0; r < rows; r++)
            {
                for (int j = 0; j < Dimension; j++)
                    edges[r, j] = points[face.vertices[r + 1]][j] - origin[j];
            }
            double[] normal = new double[Dimension];
            double[,] minor = new double[rows, rows];
            for (int k = 0; k < Dimension; k++)
            {
                for (int r = 0; r < rows; r++)
                {
                    int c = 0;
                    for (int j = 0; j < Dimension; j++)
                    {
                        if (j != k)
                            minor[r, c++] = edges[r, j];
                    }
                }
                normal[k] = (k % 2 == 0 ? 1 : -1) * Determinant(minor, rows);
            }

            double side = 0;
            for (int j = 0; j < Dimension; j++)
                side += normal[j] * (interior[j] - origin[j]);
            double length = Math.Sqrt(Dot(normal, normal));
            double scale = length > 0 ? (side > 0 ? -1 : 1) / length : 0;
            for (int j = 0; j < Dimension; j++)
                normal[j] *= scale;
            face.normal = normal;
        }

        /// <summary>
        /// Determinant of the top-left size × size block, by cofactor expansion along row 0, so
        /// exact inputs with a zero determinant give exactly zero.
        /// </summary>
        static double Determinant(double[,] m, int size)
        {
            if (size == 0)
                return 1;
            if (size == 1)
                return m[0, 0];
            if (size == 2)
                return m[0, 0] * m[1, 1] - m[0, 1] * m[1, 0];
            double det = 0;
            double[,] sub = new double[size - 1, size - 1];
            for (int k = 0; k < size; k++)
            {
                for (int r = 1; r < size; r++)
                {
                    int c = 0;
                    for (int j = 0; j < size; j++)
                    {
                        if (j != k)
                            sub[r - 1, c++] = m[r, j];
                    }
                }
                det += (k % 2 == 0 ? 1 : -1) * m[0, k] * Determinant(sub, size - 1);
            }
            return det;
        }

        static double[] Difference(double[] a, double[] b)
        {
            double[] d = new double[a.Length];
            for (int j = 0; j < a.Length; j++)
                d[j] = a[j] - b[j];
            return d;
        }

        /// <summary>
        /// Removes from v its part along each (orthonormal) basis vector.
        /// </summary>
        static void RemoveBasis(double[] v, List<double[]> basis)
        {
            for (int b = 0; b < basis.Count; b++)
            {
                double dot = Dot(v, basis[b]);
                for (int j = 0; j < v.Length; j++)
                    v[j] -= dot * basis[b][j];
            }
        }

        static double Dot(double[] a, double[] b)
        {
            double sum = 0;
            for (int j = 0; j < a.Length; j++)
                sum += a[j] * b[j];
            return sum;
        }

        static double[] Normalized(double[] a)
        {
            double length = Math.Sqrt(Dot(a, a));
            double[] n = new double[a.Length];
            for (int j = 0; j < a.Length; j++)
                n[j] = a[j] / length;
            return n;
        }
        #endregion
    }
}
