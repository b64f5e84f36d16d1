// Stand-in for the engine's plain enums that belong to no component (engine not available
// here): only the values the game names. RenderMode keeps the engine's order so that a
// default-initialised canvas is ScreenSpaceOverlay.
namespace UnityEngine
{
    public enum RenderMode
    {
        ScreenSpaceOverlay = 0,
        ScreenSpaceCamera = 1,
    }

    public enum RenderTextureFormat
    {
        Default,
    }

    public enum TextureFormat
    {
        ARGB32,
    }

    public enum TextAnchor
    {
        MiddleCenter,
    }
}
