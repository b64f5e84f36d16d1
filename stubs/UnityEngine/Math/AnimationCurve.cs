// Stand-in for UnityEngine.AnimationCurve (engine not available here): no curve data is imported,
// so Evaluate returns t unchanged.
namespace UnityEngine
{
    [System.Serializable]
    public class AnimationCurve
    {
        public float Evaluate(float time)
        {
            return time;
        }
    }
}
