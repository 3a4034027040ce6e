// Stand-in for Unity's Random: the Unity engine's static random number generator (same names, signatures and semantics).
namespace UnityEngine
{
    public static class Random
    {
        static System.Random s_Rng = new System.Random();

        public static void InitState(int seed) { s_Rng = new System.Random(seed); }

        // Inclusive of both 0 and 1.
        static float value => (float)(s_Rng.Next(0, 0x1000001) / (double)0x1000000);

        // Inclusive of min and max.
        public static float Range(float min, float max) => min + (max - min) * value;

        // min inclusive, max exclusive; returns min if max equals min.
        public static int Range(int min, int max)
        {
            if (min < max) return (int)(min + (long)(s_Rng.NextDouble() * ((long)max - min)));
            if (min > max) return (int)(min - (long)(s_Rng.NextDouble() * ((long)min - max)));
            return min;
        }
    }
}
