// Stand-in for UnityEngine.ColorUtility (engine not available here): formats a colour as the
// "RRGGBBAA" hex used in rich-text colour tags.
namespace UnityEngine
{
    public static class ColorUtility
    {
        public static string ToHtmlStringRGBA(Color color)
        {
            Color32 c = color;
            return c.r.ToString("X2") + c.g.ToString("X2") + c.b.ToString("X2") + c.a.ToString("X2");
        }
    }
}
