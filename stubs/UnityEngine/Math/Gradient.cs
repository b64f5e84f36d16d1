// Stand-in for UnityEngine.Gradient (engine not available here): no gradient data is imported,
// so Evaluate returns white unless colour keys were set, in which case it interpolates linearly
// between them (alpha taken from the key colours; held flat outside the first and last key).
namespace UnityEngine
{
    public class Gradient
    {
        // Stand-in for the engine's colour keys, for the host and tests; increasing time order.
        public GradientColorKey[] colorKeys { get; set; }

        public Color Evaluate(float time)
        {
            GradientColorKey[] keys = colorKeys;
            if (keys == null || keys.Length == 0)
            {
                return Color.white;
            }
            if (time <= keys[0].time)
            {
                return keys[0].color;
            }
            for (int i = 1; i < keys.Length; i++)
            {
                if (time <= keys[i].time)
                {
                    float span = keys[i].time - keys[i - 1].time;
                    float t = span > 0f ? (time - keys[i - 1].time) / span : 1f;
                    return Color.Lerp(keys[i - 1].color, keys[i].color, t);
                }
            }
            return keys[keys.Length - 1].color;
        }
    }

    // Stand-in for UnityEngine.GradientColorKey: a colour at a time in [0, 1].
    public struct GradientColorKey
    {
        public Color color;
        public float time;

        public GradientColorKey(Color col, float time)
        {
            color = col;
            this.time = time;
        }
    }
}
