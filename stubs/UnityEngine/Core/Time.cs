// Stand-in for UnityEngine.Time (engine not available here): time advanced only by the frame
// loop (EnginePlayer.Frame), 1/30 s per frame scaled by timeScale; no real waiting.
namespace UnityEngine
{
    public static class Time
    {
        public static float time
        {
            get { return (float)Engine.s_Time; }
        }

        public static float deltaTime
        {
            get { return Engine.s_DeltaTime; }
        }

        public static float timeScale
        {
            get { return Engine.s_TimeScale; }
            set { Engine.s_TimeScale = value < 0f ? 0f : value; }
        }
    }
}
