// Stands in for the Unity engine's Random.
namespace UnityEngine
{
    public static class Random
    {
        private static readonly System.Random generator = new System.Random();

        /// <summary>
        /// max is excluded; min is returned when max is not above it.
        /// </summary>
        public static int Range(int min, int max)
        {
            return max <= min ? min : generator.Next(min, max);
        }

        /// <summary>
        /// Both ends are included.
        /// </summary>
        public static float Range(float min, float max)
        {
            return min + (max - min) * (float)(generator.Next() / (double)(int.MaxValue - 1));
        }
    }
}
