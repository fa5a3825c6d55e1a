// Stand-in for the Unity engine: Random, on System.Random (InitState makes it repeatable).
using System;

namespace UnityEngine
{
    public static class Random
    {
        static System.Random random = new System.Random();

        /// <summary>
        /// A seed here starts a new System.Random, so a run repeats itself, but its numbers differ
        /// from the engine's for the same seed.
        /// </summary>
        public static void InitState(int seed) { random = new System.Random(seed); }

        public static float value { get { return (float)random.NextDouble(); } }
        public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
        // The maximum is excluded, as the engine does for integers.
        public static int Range(int min, int max) { return max <= min ? min : random.Next(min, max); }
        public static Vector2 insideUnitCircle
        {
            get
            {
                double angle = random.NextDouble() * Math.PI * 2, r = Math.Sqrt(random.NextDouble());
                return new Vector2((float)(Math.Cos(angle) * r), (float)(Math.Sin(angle) * r));
            }
        }
        public static Vector3 onUnitSphere
        {
            get
            {
                double z = random.NextDouble() * 2 - 1, angle = random.NextDouble() * Math.PI * 2, r = Math.Sqrt(1 - z * z);
                return new Vector3((float)(r * Math.Cos(angle)), (float)(r * Math.Sin(angle)), (float)z);
            }
        }
        public static Vector3 insideUnitSphere { get { return onUnitSphere * (float)Math.Pow(random.NextDouble(), 1.0 / 3.0); } }
        public static Quaternion rotation { get { return Quaternion.Euler(Range(0f, 360f), Range(0f, 360f), Range(0f, 360f)); } }
        public static Color ColorHSV() { return Color.HSVToRGB(value, value, value); }
    }
}
