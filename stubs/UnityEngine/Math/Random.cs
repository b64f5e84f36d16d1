// Stand-in for UnityEngine.Random (engine not available here): a seeded xorshift128 generator
// of our own. The same InitState seed gives the same sequence on every run and machine (it does
// not reproduce the real engine's numbers). Without InitState it is seeded once from the clock,
// or from UNITY_STANDIN_SEED when that is set (so a run of the host can be repeated).
using System;

namespace UnityEngine
{
    public static class Random
    {
        private static uint s0;
        private static uint s1;
        private static uint s2;
        private static uint s3;

        static Random()
        {
            string seed = Environment.GetEnvironmentVariable("UNITY_STANDIN_SEED");
            InitState(string.IsNullOrEmpty(seed) ? (int)DateTime.UtcNow.Ticks : int.Parse(seed));
        }

        public static void InitState(int seed)
        {
            // Spread the seed over the four state words with a fixed integer mix (splitmix-style),
            // so that nearby seeds give unrelated sequences and the state is never all zero.
            ulong z = (ulong)(uint)seed;
            s0 = Mix(ref z);
            s1 = Mix(ref z);
            s2 = Mix(ref z);
            s3 = Mix(ref z);
            if ((s0 | s1 | s2 | s3) == 0)
            {
                s0 = 1;
            }
        }

        private static uint Mix(ref ulong z)
        {
            z += 0x9E3779B97F4A7C15UL;
            ulong v = z;
            v = (v ^ (v >> 30)) * 0xBF58476D1CE4E5B9UL;
            v = (v ^ (v >> 27)) * 0x94D049BB133111EBUL;
            v ^= v >> 31;
            return (uint)(v >> 32);
        }

        private static uint NextUInt()
        {
            uint t = s0 ^ (s0 << 11);
            s0 = s1;
            s1 = s2;
            s2 = s3;
            s3 = s3 ^ (s3 >> 19) ^ t ^ (t >> 8);
            return s3;
        }

        // A float in [0, 1], both ends included.
        private static float NextFloat()
        {
            return (float)(NextUInt() / (double)uint.MaxValue);
        }

        // A float between min and max, both included.
        public static float Range(float minInclusive, float maxInclusive)
        {
            float t = NextFloat();
            return minInclusive + (maxInclusive - minInclusive) * t;
        }

        // An int in [min, max), max excluded; returns min when min >= max.
        public static int Range(int minInclusive, int maxExclusive)
        {
            if (minInclusive >= maxExclusive)
            {
                return minInclusive;
            }
            ulong span = (ulong)((long)maxExclusive - minInclusive);
            return (int)(minInclusive + (long)(NextUInt() % span));
        }
    }
}
