using UnityEngine.Rendering;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI.Extensions
{
    [AddComponentMenu("UI/Extensions/UI Line Connector")]
    [RequireComponent(typeof(UILineRenderer))]
    [ExecuteInEditMode]
    //This component will place lines between objects specified in the Transforms array.
    public class UILineConnector : MonoBehaviour
    {
        public bool isEffect_Stretch = false;
        public float ratio;
        public float effectTime;
        public float savedTime;
        public Vector2 startPos;
        public Vector2 endPos;
        public Vector2[] tempArray;

        public float lineResolution;

        public RectTransform[] transforms;
        Vector2[] previousPositions;
        RectTransform canvas;
        RectTransform rt;

        UILineRenderer lr;

        void Awake()
        {
            // The object must sit under a Canvas; line points are expressed in that canvas's local
            // space.
            canvas = this.GetComponentInParent<RectTransform>().GetParentCanvas().GetComponent<RectTransform>();
            rt = this.GetComponent<RectTransform>();
            lr = this.GetComponent<UILineRenderer>();
        }

        /// <summary>
        /// While a stretch is running, the change check is skipped so the line redraws every frame.
        /// </summary>
        private void Update()
        {
            if (!isEffect_Stretch)
            {
                //Are we set up properly?
                if (transforms == null || transforms.Length < 1)
                {
                    return;
                }
                //Did the size change or did the previous positions array not get updated?
                if (previousPositions != null)
                {
                    if (previousPositions.Length == transforms.Length)
                    {
                        //if we haven't seen a change, we can now cancel this call
                        bool changed = false;

                        for (int i = 0; i < transforms.Length; i++)
                        {
                            // Only anchoredPosition is compared, so moving a parent without
                            // changing a child's anchoredPosition does not trigger a redraw.
                            if (!changed && previousPositions[i] != transforms[i].anchoredPosition)
                            {
                                changed = true;
                            }
                        }

                        if (!changed) return;
                    }
                }
            }


            Vector2 pivot = rt.pivot; //assumed pivot for object
            Vector2 canvasPivot = canvas.pivot;//assumed pivot for canvas
            Vector3[] a = new Vector3[transforms.Length];
            Vector3[] b = new Vector3[transforms.Length];
            Vector2[] c = new Vector2[transforms.Length];

            //Get world coords for the transforms' pivots
            for (int i = 0; i < transforms.Length; i++)
            {
                // This object's pivot is used as the local point on every connected transform, so
                // all endpoints share the same relative offset.
                a[i] = transforms[i].TransformPoint(pivot);
            }

            //Now get the canvas's relative points for those transforms
            for (int i = 0; i < transforms.Length; i++)
            {
                b[i] = canvas.InverseTransformPoint(a[i]);
            }

            //Convert those V3's to v2's and update the line
            for (int i = 0; i < transforms.Length; i++)
            {
                c[i] = new Vector2(b[i].x, b[i].y);
            }

            // isEffect_Stretch 이면 isEffect 구문 사용아니면, 그냥 사용
            ratio = (Time.time - savedTime) / effectTime;

            // Once ratio passes 1 it is clamped and the stretch ends, so later frames fall back to
            // change detection.
            if (ratio > 1f)
            {
                ratio = 1f;
                isEffect_Stretch = false;
            }
            // At least two transforms are required here; only the first two points take part in
            // the stretch.
            startPos = c[0];
            endPos = c[1];
            // tempArray is a copy of c, so writing tempArray[1] leaves c[1] at the end point.
            tempArray = (Vector2[])c.Clone();
            // 기본 상태로 돌아갈때, [1]번만 바뀌어 있는 방식이면, [0] 번에 저장해놓은
            //값을 불러 올수 없어서, 여기서 [1] 값을 변경해서 저장하는 방식으로 구현함
            tempArray[1] = Vector2.Lerp(startPos, endPos, ratio);

            //점이 도달하는거리가 250(거리)만큼일때, resolution 을 10으로 하겠다는 의미
            lineResolution = (Vector3.Distance(startPos, endPos) / 250) * 10;

            if (isEffect_Stretch)
            {
                lr.Points = tempArray;
                // Scaling by ratio grows the segment count along with the visible length of the
                // line.
                lr.Resoloution = lineResolution * ratio;
            }
            else
            {
                lr.Points = c;
                lr.Resoloution = lineResolution;
            }

            lr.RelativeSize = false;
            lr.drivenExternally = true; //this tells lr to attempt to sync its size to this object's size
            // The array is rebuilt every redraw so its length always matches transforms.
            previousPositions = new Vector2[transforms.Length];

            //Let's keep track of the previous values, so if we make any changes in editor, they don't get stomped
            for (int i = 0; i < transforms.Length; i++)
            {
                previousPositions[i] = transforms[i].anchoredPosition;
            }
        }

        /// <summary>
        /// Restarts the stretch from the current time, even if one is already running.
        /// </summary>
        public void SetStretch()
        {
            isEffect_Stretch = true;

            savedTime = Time.time;
        }
    }
}
