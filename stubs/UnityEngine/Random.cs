// Stand-in for Unity's Random (not Unity): a seeded generator.
namespace UnityEngine
{
    public static class Random
    {
        static System.Random generator = new System.Random(0);

        public static void InitState(int seed)
        {
            generator = new System.Random(seed);
        }

        /// <summary>A float in min..max, both ends included.</summary>
        public static float Range(float min, float max) => min + (max - min) * (generator.Next(0, 16777217) / 16777216f);

        /// <summary>An int from min up to max, max excluded; between the two the other way round when min is larger.</summary>
        public static int Range(int min, int max)
        {
            if (min == max) return min;
            return min < max ? generator.Next(min, max) : max + 1 + generator.Next(0, min - max);
        }
    }
}
