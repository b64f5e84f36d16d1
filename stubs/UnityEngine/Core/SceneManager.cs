// Stand-in for UnityEngine.SceneManagement.Scene and SceneManager (engine not available here):
// LoadScene takes effect at the end of the current frame (at once outside a frame): it destroys
// every scene object not kept by DontDestroyOnLoad and runs the builder the host registered for
// that name (EnginePlayer.RegisterScene), then wakes what was built.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        private readonly string m_Name;

        internal Scene(string name)
        {
            m_Name = name;
        }

        public string name
        {
            get { return m_Name ?? string.Empty; }
        }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene()
        {
            return new Scene(Engine.s_ActiveScene);
        }

        public static void LoadScene(string sceneName)
        {
            Engine.LoadScene(sceneName);
        }
    }
}
