// Stand-in for UnityEngine.UIVertex (engine not available here): one vertex of a UI mesh, with
// the fields the game fills in; simpleVert is a white vertex at the origin.
namespace UnityEngine
{
    public struct UIVertex
    {
        public Vector3 position;
        public Color32 color;
        public Vector4 uv0;

        public static UIVertex simpleVert = new UIVertex { color = new Color32(255, 255, 255, 255) };
    }
}
