// Stand-in for Unity's Mathf (not Unity).
using System;

namespace UnityEngine
{
    public static class Mathf
    {
        public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
        public static int Clamp(int value, int min, int max) => value < min ? min : value > max ? max : value;
        public static float Clamp01(float value) => Clamp(value, 0, 1);
        public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);
        public static float Sqrt(float f) => (float)Math.Sqrt(f);
        public static int Max(int a, int b) => a > b ? a : b;

        /// <summary>The shortest turn from current to target, in -180..180 degrees.</summary>
        public static float DeltaAngle(float current, float target)
        {
            // A difference of exactly -180 (mod 360), such as current 0 and target -540, gives
            // -180 here, where Unity's DeltaAngle gives 180.
            float delta = (target - current) % 360;
            if (delta > 180) delta -= 360;
            else if (delta < -180) delta += 360;
            return delta;
        }
    }
}
