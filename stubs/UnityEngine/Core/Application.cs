// Stand-in for UnityEngine.Application (engine not available here): not the editor, English
// system language; Quit() raises a flag the host's frame loop sees (EnginePlayer.QuitRequested).
namespace UnityEngine
{
    public static class Application
    {
        private static int s_TargetFrameRate = -1;

        public static bool isEditor
        {
            get { return false; }
        }

        public static SystemLanguage systemLanguage
        {
            get { return SystemLanguage.English; }
        }

        public static int targetFrameRate
        {
            get { return s_TargetFrameRate; }
            set { s_TargetFrameRate = value; }
        }

        public static void Quit()
        {
            Engine.RequestQuit();
        }
    }
}
