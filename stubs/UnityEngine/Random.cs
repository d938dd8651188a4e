// Stand-in for the Unity engine: Random, numbers from System.Random.
namespace UnityEngine
{
    public static class Random
    {
        private static System.Random s_Random = new System.Random();


        // Both ends inclusive.
        public static float Range(float min, float max) { return min + (float)s_Random.NextDouble() * (max - min); }
        // min inclusive, max exclusive; max itself when the range is empty.
        public static int Range(int min, int max) { return max <= min ? min : s_Random.Next(min, max); }
    }
}
