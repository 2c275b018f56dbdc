// Stand-in for the Unity engine: Random, a seeded pseudo-random generator.
namespace UnityEngine
{
    public static class Random
    {
        static System.Random s_rng = new System.Random();

        // a float in [min, max] (both ends inclusive)
        public static float Range(float min, float max) { return min + (float)s_rng.NextDouble() * (max - min); }
        // an int in [min, max) (max exclusive); min when max <= min
        public static int Range(int min, int max)
        {
            if (max <= min) return min;
            return s_rng.Next(min, max);
        }
    }
}
