// Stand-in for the VR input module of the bundled Unity UI Extensions plug-in (its source is not
// in the repository): there is no VR input, so the pointer calls do nothing; the cursor position
// is only kept.
namespace UnityEngine.UI.Extensions
{
    public class VRInputModule : EventSystems.BaseInputModule
    {
        public static Vector3 cursorPosition;

        public static void PointerEnter(GameObject obj)
        {
        }

        public static void PointerExit(GameObject obj)
        {
        }

        public static void PointerSubmit(GameObject obj)
        {
        }
    }
}
