// Stands in for Unity's Random.
namespace UnityEngine
{
    public static class Random
    {
        static readonly System.Random rng = new System.Random();

        // The max is excluded; an empty range gives min.
        public static int Range(int min, int max)
        {
            return max <= min ? min : rng.Next(min, max);
        }

        // Both ends are included.
        public static float Range(float min, float max)
        {
            float t = (float)(rng.Next() / (double)(int.MaxValue - 1));
            return min + (max - min) * t;
        }
    }
}
