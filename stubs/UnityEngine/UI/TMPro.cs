// Stand-in for TextMesh Pro (package not available here): text components keep their text,
// font, size and alignment; nothing is laid out or drawn.
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    public enum TextAlignmentOptions
    {
        Center,
    }

    public abstract class TMP_Asset : ScriptableObject
    {
    }

    public class TMP_FontAsset : TMP_Asset
    {
    }

    public abstract class TMP_Text : MaskableGraphic
    {
        private string m_Text = string.Empty;
        private TMP_FontAsset m_Font;
        private float m_FontSize = 36f;
        private TextAlignmentOptions m_Alignment;

        public string text
        {
            get { return m_Text; }
            set { m_Text = value; }
        }

        public TMP_FontAsset font
        {
            get { return m_Font; }
            set { m_Font = value; }
        }

        public float fontSize
        {
            get { return m_FontSize; }
            set { m_FontSize = value; }
        }

        public TextAlignmentOptions alignment
        {
            get { return m_Alignment; }
            set { m_Alignment = value; }
        }
    }

    public class TextMeshPro : TMP_Text
    {
    }

    public class TextMeshProUGUI : TMP_Text
    {
    }
}
