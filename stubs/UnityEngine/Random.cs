// Stand-in for Unity's UnityEngine.Random (engine stand-in; not Unity's code).
// One generator with a fixed seed, so runs repeat; InitState sets the seed.
namespace UnityEngine
{
    public static class Random
    {
        static System.Random rng = new System.Random(0);

        public static void InitState(int seed) { rng = new System.Random(seed); }

        // min <= result <= max
        public static float Range(float min, float max) { return min + (float)rng.NextDouble() * (max - min); }

        // min <= result < max (min when max <= min)
        public static int Range(int min, int max) { return max > min ? rng.Next(min, max) : min; }

        public static Vector3 insideUnitSphere
        {
            get
            {
                Vector3 v;
                do v = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
                while (v.magnitude > 1);
                return v;
            }
        }
    }
}
