// Stand-in for Unity's Random (UnityEngine): one shared System.Random, reseeded by InitState.
using System;

namespace UnityEngine
{
    public static class Random
    {
        static System.Random s_Random = new System.Random();

        public static void InitState(int seed)
        {
            s_Random = new System.Random(seed);
        }

        /// <summary>
        /// An int from min up to max, max excluded; min when max is not above it.
        /// </summary>
        public static int Range(int min, int max)
        {
            if (max <= min)
                return min;
            return s_Random.Next(min, max);
        }

        /// <summary>
        /// A float between min and max.
        /// </summary>
        public static float Range(float min, float max)
        {
            return min + (max - min) * (float)s_Random.NextDouble();
        }

        /// <summary>
        /// A float between 0 and 1.
        /// </summary>
        public static float value
        {
            get { return (float)s_Random.NextDouble(); }
        }

        /// <summary>
        /// A point spread evenly over the disc of radius 1.
        /// </summary>
        public static Vector2 insideUnitCircle
        {
            get
            {
                float radius = MathF.Sqrt((float)s_Random.NextDouble());
                float angle = (float)(s_Random.NextDouble() * 2.0 * Math.PI);
                return new Vector2(radius * MathF.Cos(angle), radius * MathF.Sin(angle));
            }
        }
    }
}
