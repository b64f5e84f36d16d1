// Stand-in for the missing parts of the bundled Unity UI Extensions plug-in (its source is not in
// the repository): UILineRenderer only keeps the line settings it is given and draws nothing.
namespace UnityEngine.UI.Extensions
{
    public enum ResolutionMode
    {
        None,
        PerSegment,
    }

    public class UILineRenderer : MaskableGraphic
    {
        private Sprite m_Sprite;
        private Vector2[] m_Points = new Vector2[0];
        private float m_LineThickness = 2f;
        private bool m_RelativeSize;
        private ResolutionMode m_ImproveResolution;
        private float m_Resolution;
        private bool m_DrivenExternally;

        public Sprite sprite
        {
            get { return m_Sprite; }
            set { m_Sprite = value; }
        }

        public Vector2[] Points
        {
            get { return m_Points; }
            set { m_Points = value; }
        }

        public float LineThickness
        {
            get { return m_LineThickness; }
            set { m_LineThickness = value; }
        }

        public bool RelativeSize
        {
            get { return m_RelativeSize; }
            set { m_RelativeSize = value; }
        }

        public ResolutionMode ImproveResolution
        {
            get { return m_ImproveResolution; }
            set { m_ImproveResolution = value; }
        }

        // Spelt as the plug-in spells it.
        public float Resoloution
        {
            get { return m_Resolution; }
            set { m_Resolution = value; }
        }

        public bool drivenExternally
        {
            get { return m_DrivenExternally; }
            set { m_DrivenExternally = value; }
        }
    }
}
