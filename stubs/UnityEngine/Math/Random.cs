// Stand-in for the Unity engine: Random, a seeded pseudo-random generator.
namespace UnityEngine
{
    public static class Random
    {
        static System.Random s_rng = new System.Random();
        static int s_seed;

        public static int seed
        {
            get { return s_seed; }
            set { s_seed = value; s_rng = new System.Random(value); }
        }

        // a float in [min, max] (both ends inclusive)
        public static float Range(float min, float max) { return min + (float)s_rng.NextDouble() * (max - min); }
        // an int in [min, max) (max exclusive); min when max <= min
        public static int Range(int min, int max)
        {
            if (max <= min) return min;
            return s_rng.Next(min, max);
        }
        public static float value { get { return (float)s_rng.NextDouble(); } }
    }
}
