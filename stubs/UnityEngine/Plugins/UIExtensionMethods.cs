// Stand-in for the extension methods of the bundled Unity UI Extensions plug-in (its source is not
// in the repository): only GetParentCanvas, which the game's UILineConnector calls.
namespace UnityEngine.UI.Extensions
{
    public static class UIExtensionMethods
    {
        // The nearest Canvas on rt or its parents, or null when there is none.
        public static Canvas GetParentCanvas(this RectTransform rt)
        {
            return Canvas.FindInParents(rt);
        }
    }
}
