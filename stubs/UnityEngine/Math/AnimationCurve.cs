// Stand-in for UnityEngine.AnimationCurve (engine not available here): no curve data is imported,
// so Evaluate returns t unchanged unless keys were given, in which case it interpolates linearly
// between them (held flat before the first and after the last key).
namespace UnityEngine
{
    public class AnimationCurve
    {
        private readonly Keyframe[] keys;

        // Stand-in for the engine's key constructor, for the host and tests.
        public AnimationCurve(params Keyframe[] keys)
        {
            this.keys = keys ?? new Keyframe[0];
        }

        public float Evaluate(float time)
        {
            if (keys.Length == 0)
            {
                return time;
            }
            if (time <= keys[0].time)
            {
                return keys[0].value;
            }
            for (int i = 1; i < keys.Length; i++)
            {
                if (time <= keys[i].time)
                {
                    Keyframe k0 = keys[i - 1];
                    Keyframe k1 = keys[i];
                    float span = k1.time - k0.time;
                    float t = span > 0f ? (time - k0.time) / span : 1f;
                    return k0.value + (k1.value - k0.value) * t;
                }
            }
            return keys[keys.Length - 1].value;
        }
    }

    // Stand-in for UnityEngine.Keyframe: a (time, value) point of an AnimationCurve; keys must be
    // given in increasing time order.
    public struct Keyframe
    {
        public float time;
        public float value;

        public Keyframe(float time, float value)
        {
            this.time = time;
            this.value = value;
        }
    }
}
