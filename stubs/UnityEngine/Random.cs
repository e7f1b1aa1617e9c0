// Stand-in for Unity's Random: seedable, deterministic (System.Random underneath; InitState(seed) restarts the sequence).
namespace UnityEngine
{
    public static class Random
    {
        static System.Random sRng = new System.Random(0);
        const int kSteps = 1 << 24;

        /// <summary>Restarts the generator; the same seed gives the same sequence.</summary>
        public static void InitState(int seed) { sRng = new System.Random(seed); }

        /// <summary>A float in [0, 1], both ends included.</summary>
        public static float value => sRng.Next(kSteps + 1) / (float)kSteps;

        /// <summary>A float in [min, max], both ends included.</summary>
        public static float Range(float min, float max) => min + (max - min) * value;

        /// <summary>An int in [min, max) (max excluded); min if they are equal; in (max, min] if min &gt; max.</summary>
        public static int Range(int min, int max)
        {
            if (min < max) return min + sRng.Next(max - min);
            if (min > max) return min - sRng.Next(min - max);
            return min;
        }
    }
}
