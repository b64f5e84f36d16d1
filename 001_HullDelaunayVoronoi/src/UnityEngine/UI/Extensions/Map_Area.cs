/*
 * Draws one map region as a UI mesh and manages the environment objects placed in it. Node
 * positions are ordered by angle around centerPos to decide whether the outline is concave, and
 * Setting then runs delaunay.OutputWork and marks the graphic dirty so OnPopulateMesh rebuilds
 * quads from triangleList in canvas space. MakeJitter appends randomly offset points along an
 * edge, and isInsidePoint tests a point against the same triangles. Environments are loaded from
 * Resources, then driven together through their start, transform and end calls.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions.Examples;

namespace UnityEngine.UI.Extensions
{
    public class Map_Area : MaskableGraphic
    {
        public bool isVisited;
        public EnvironmentNameEnum environmentEnum;
        public List<Environment> environmentList;
        private GameObject environmentIns;

        public AreaInfo areaInfo;
        public bool isOrderFixed;
        public int groupIndex;
        public bool isConcave;
        public Color color;

        public Vector3 centerPos;
        public Image image;

        public List<Map_Node> nodeList_ForArea;
        public List<float> thetaList;
        public List<float> theraList_Sorted;
        public List<Vector3> AreaPointList_Sorted;
        public List<Vector3> AreaPointList_Jittered;
        private Vector2 pos0;
        private Vector2 pos1;
        private Vector2 pos2;
        private Vector2 pos3;

        /////////////////////////////////
        //Jitter Settings
        /////////////////////////////////
        public float jitter_YMax;
        public float jitter_DistanceBetween;
        public float jitter_RandMuchX;
        public float jitter_RandMuchY;
        public List<float> jitterRatioList_X;
        public List<float> jitterRatioList_Y;
        public Vector3 jitterline;
        public Vector3 jitter90line;
        public int jitterMany;
        private float ratioX;
        private float ratioY;

        private Vector2 uv0 = new Vector2(0, 0);
        private Vector2 uv1 = new Vector2(0, 1);
        private Vector2 uv2 = new Vector2(1, 0);
        private Vector2 uv3 = new Vector2(1, 1);
        public Vector2 screenVec2;//(Screen.width/2, Screen.height/2)로 연산 줄이기용

        public List<Map_Line> lineList;

        public HullDelaunayVoronoi.AreaDelaunay2D delaunay;
        public List<Map_Triangle> triangleList;
        
        public Animator anim;

        public void Start()
        {
            // Computed once here; OnPopulateMesh subtracts it so the screen centre becomes the
            // mesh origin.
            screenVec2 = new Vector2((float)Screen.width / 2, (float)Screen.height / 2);
        }

        public void Update()
        {
        }




        public void InsEnvironment()
        {
            if (environmentEnum != EnvironmentNameEnum.Null)
            {
                // The prefab path is the enum value's name under Environments in a Resources
                // folder; each call adds another instance to environmentList.
                GameObject gopre = Resources.Load("Environments/" + environmentEnum) as GameObject;
                environmentIns = Instantiate(gopre) as GameObject;
                environmentIns.transform.SetParent(gameObject.transform);
                environmentList.Add(environmentIns.GetComponent<Environment>());
            }
        }

        public void EnvironmentStartWork()
        {
            for (int i = 0; i < environmentList.Count; i++)
            {
                environmentList[i].StartWork();
            }
        }

        public void EnvironmentTransformWork()
        {
            for (int i = 0; i < environmentList.Count; i++)
            {
                environmentList[i].StartWork_Transform();
            }
        }


        public void EnvironmentEndWork()
        {
            for (int i = 0; i < environmentList.Count; i++)
            {
                environmentList[i].EndWork();
            }
        }

        public void SortAreaPoint()
        {
            // Angles fall in [0, 2π): x>0 with y>=0 stays in [0, π/2), x>0 with y<0 is shifted by
            // 2π, and x<0 is shifted by π; a node with x equal to centerPos.x gets no angle and is
            // left out. Example: centre (0,0), node (1,1) gives π/4, (-1,0) gives π, (0,-1) is
            // skipped.
            thetaList.Clear();
            theraList_Sorted.Clear();
            AreaPointList_Sorted.Clear();

            float point_x;
            float point_y;

            //thera셋
            for (int i = 0; i < nodeList_ForArea.Count; i++)
            {
                point_x = (nodeList_ForArea[i].pos.x - centerPos.x);
                point_y = (nodeList_ForArea[i].pos.y - centerPos.y);

                if (point_x > 0 && point_y >= 0)
                {
                    thetaList.Add(Mathf.Atan(point_y / point_x));
                    theraList_Sorted.Add(Mathf.Atan(point_y / point_x));
                }

                if (point_x > 0 && point_y < 0)
                {
                    thetaList.Add(Mathf.Atan(point_y / point_x) + Mathf.PI * 2);
                    theraList_Sorted.Add(Mathf.Atan(point_y / point_x) + Mathf.PI * 2);
                }

                if (point_x < 0)
                {
                    thetaList.Add(Mathf.Atan(point_y / point_x) + Mathf.PI);
                    theraList_Sorted.Add(Mathf.Atan(point_y / point_x) + Mathf.PI);
                }
            }

            // Only the copy is sorted, so thetaList stays in node order and each sorted angle can
            // be looked up to find its node, giving positions in counterclockwise order.
            theraList_Sorted.Sort();

            //정렬된 컬렉션을 대상으로 포인트 매치
            for (int i = 0; i < theraList_Sorted.Count; i++)
            {
                // FindIndex returns the first match, so two nodes with equal angles both yield the
                // first node's position.
                AreaPointList_Sorted.Add(nodeList_ForArea[thetaList.FindIndex(a => a == theraList_Sorted[i])].pos);
            }
        }

        //인풋된 점이 삼각형 내부에 포함되는지 연산
        public bool isInsidePoint(Vector3 input)
        {
            // True as soon as any triangle contains the point; an empty triangleList yields false.
            for (int i = 0; i < triangleList.Count; i++)
            {
                if(triangleList[i].CheckInside(input))
                {
                    return true;
                }
            }
            return false;
        }

        //오목 식별
        public bool CheckConcave()
        {
            // Three or fewer nodes always count as convex.
            if(nodeList_ForArea.Count <= 3)
            {
                return false;
            }

            SortAreaPoint();

            Vector3 v1 = Vector3.zero;
            Vector3 v2 = Vector3.zero;
            Vector3 v3 = Vector3.zero;
            Vector3 prev = Vector3.zero;

            // The chain is checked as a closed loop; the edges wrapping from the last point back to
            // the first are compared too.
            int n = AreaPointList_Sorted.Count;
            // Each pass takes three consecutive sorted points and the z of the cross product of
            // their two edges; a sign flip between consecutive turns means the outline bends both
            // ways. The first pass compares against a zero prev, and a collinear triple sets prev
            // to zero, so neither can trigger a flip on the next comparison.
            for (int i = 2; i < n + 2; i++)
            {
                v1 = AreaPointList_Sorted[(i - 2) % n] - AreaPointList_Sorted[(i - 1) % n];
                v2 = AreaPointList_Sorted[(i - 1) % n] - AreaPointList_Sorted[i % n];
                v3 = Vector3.Cross(v1, v2);
                

                if (v3.z * prev.z < 0)
                {
                    return true;
                }

                prev = v3;
            }
            return false;
        }

        //map_mainPanel에 설정
        public void Setting()
        {
            // The concavity flag is set before delaunay.OutputWork runs; SetAllDirty then makes
            // Unity call OnPopulateMesh to rebuild the mesh from triangleList.
            isConcave = CheckConcave();
            delaunay.OutputWork();
            SetAllDirty();
        }

        //선에 jitter값 입히기
        public void MakeJitter(Vector3 start, Vector3 end)
        {
            jitterRatioList_X.Clear();
            jitterRatioList_Y.Clear();

            jitterline = end - start;
            // jitter90line is the edge turned a quarter turn, (dy, -dx), scaled to length
            // jitter_YMax, so ratioY offsets points sideways from the edge.
            jitter90line.x = end.y - start.y;
            jitter90line.y = -(end.x - start.x);
            jitter90line.Normalize();
            jitter90line *= jitter_YMax;
            // Example: an edge of length 100 with jitter_DistanceBetween 20 gives 5 samples at
            // base ratios 0, 0.2, 0.4, 0.6 and 0.8 before random shifts.
            jitterMany = Mathf.RoundToInt(Vector3.Magnitude(jitterline) / jitter_DistanceBetween);

            for (int i = 0; i < jitterMany; i++)
            {
                ratioX = (float)i / (float)jitterMany + Random.Range(-jitter_RandMuchX, jitter_RandMuchX);
                ratioY = Random.Range(-jitter_RandMuchY, jitter_RandMuchY);
                // Samples whose shifted ratio falls outside 0 to 1 are dropped, so fewer than
                // jitterMany points may be produced.
                if (ratioX < 0 || ratioX > 1)
                {
                    continue;
                }

                jitterRatioList_X.Add(ratioX);
                jitterRatioList_Y.Add(ratioY);
            }

            // Points are appended to AreaPointList_Jittered without clearing it, so successive
            // calls extend one chain; end is added last so each edge finishes exactly on its
            // endpoint.
            for (int i = 0; i < jitterRatioList_X.Count; i++)
            {
                AreaPointList_Jittered.Add(start + jitterline*jitterRatioList_X[i] + jitter90line*jitterRatioList_Y[i]);
            }
            AreaPointList_Jittered.Add(end);
        }

        //sprite정보 w/h 초기화
        protected UIVertex[] SetVbo(Vector2[] vertices, Vector2[] uvs)
        {
            // The array always has four slots to match AddUIVertexQuad, so vertices may hold at
            // most four entries and uvs at least as many as vertices.
            UIVertex[] vbo = new UIVertex[4];
            for (int i = 0; i < vertices.Length; i++)
            {
                var vert = UIVertex.simpleVert;
                vert.color = color;
                vert.position = vertices[i];
                vert.uv0 = uvs[i];
                vbo[i] = vert;
            }
            return vbo;
        }

        protected override void OnPopulateMesh(VertexHelper vh)
        {
            vh.Clear();
            for (int o = 0; o < triangleList.Count; o++)
            {
                // Triangles with a non-empty nodeList are drawn as a quad whose last corner
                // repeats the third, giving one visible triangle; others supply four points from
                // vec3List.
                if(triangleList[o].nodeList.Count != 0)
                {
                    pos0 = triangleList[o].vec3List[0];
                    pos1 = triangleList[o].vec3List[1];
                    pos2 = triangleList[o].vec3List[2];
                    pos3 = triangleList[o].vec3List[2];
                }
                else
                {
                    pos0 = triangleList[o].vec3List[0];
                    pos1 = triangleList[o].vec3List[1];
                    pos2 = triangleList[o].vec3List[2];
                    pos3 = triangleList[o].vec3List[3];
                }

                pos0 -= screenVec2;
                pos1 -= screenVec2;
                pos2 -= screenVec2;
                pos3 -= screenVec2;

                // Example: on a 1920x1080 screen a point at (1160, 640) becomes (200, 100) after
                // centring, and (100, 50) with a scaleFactor of 2.
                pos0 /= canvas.scaleFactor;
                pos1 /= canvas.scaleFactor;
                pos2 /= canvas.scaleFactor;
                pos3 /= canvas.scaleFactor;

                vh.AddUIVertexQuad(SetVbo(
                    new[] {
                    pos0,
                    pos1,
                    pos2,
                    pos3,
                    }, new[] { uv0, uv1, uv2, uv3 }));
            }
        }
    }
}
