// Stand-in for UnityEngine.Gradient (engine not available here): no gradient data is imported, so
// Evaluate returns white.
namespace UnityEngine
{
    [System.Serializable]
    public class Gradient
    {
        public Color Evaluate(float time)
        {
            return Color.white;
        }
    }
}
