// Stand-in for UnityEngine.Canvas and CanvasGroup (engine not available here): a canvas only keeps
// its render mode and scale factor (1 unless set); nothing is laid out or drawn.
namespace UnityEngine
{
    public sealed class Canvas : Behaviour
    {
        private RenderMode m_RenderMode = RenderMode.ScreenSpaceOverlay;
        private float m_ScaleFactor = 1f;

        public RenderMode renderMode
        {
            get { return m_RenderMode; }
            set { m_RenderMode = value; }
        }

        public float scaleFactor
        {
            get { return m_ScaleFactor; }
            set { m_ScaleFactor = value; }
        }

        // Nearest Canvas on t or its parents, or null.
        internal static Canvas FindInParents(Transform t)
        {
            while (t != null)
            {
                Canvas canvas = t.GetComponent<Canvas>();
                if (canvas != null)
                {
                    return canvas;
                }
                t = t.parent;
            }
            return null;
        }
    }

    public sealed class CanvasGroup : Behaviour
    {
    }
}
