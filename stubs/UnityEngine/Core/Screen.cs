// Stand-in for UnityEngine.Screen and UnityEngine.QualitySettings (engine not available here):
// a fixed 1920 x 1080 screen (the requested resolution is only stored) and a stored quality level.
namespace UnityEngine
{
    public static class Screen
    {
        private static int s_RequestedWidth = 1920;
        private static int s_RequestedHeight = 1080;
        private static bool s_RequestedFullScreen = true;

        public static int width
        {
            get { return 1920; }
        }

        public static int height
        {
            get { return 1080; }
        }

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            s_RequestedWidth = width;
            s_RequestedHeight = height;
            s_RequestedFullScreen = fullscreen;
        }
    }

    public static class QualitySettings
    {
        private static int s_Level;

        public static void SetQualityLevel(int index)
        {
            s_Level = index;
        }
    }
}
