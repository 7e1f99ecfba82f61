// Stand-in for the engine's Mathf (UnityEngine), for running the launcher's scripts off the headset.
using System;

namespace UnityEngine
{
    public static class Mathf
    {
        public const float Deg2Rad = (float)Math.PI * 2f / 360f;
        public const float Rad2Deg = 1f / Deg2Rad;

        public static float Asin(float f)
        {
            return (float)Math.Asin(f);
        }

        public static float Atan2(float y, float x)
        {
            return (float)Math.Atan2(y, x);
        }

        public static float Abs(float f)
        {
            return Math.Abs(f);
        }

        // Midpoints go to the even number, as the engine's Round does (2.5 -> 2).
        public static float Round(float f)
        {
            return (float)Math.Round(f);
        }

        public static float Clamp(float value, float min, float max)
        {
            if (value < min)
            {
                value = min;
            }
            else if (value > max)
            {
                value = max;
            }
            return value;
        }

        public static float Clamp01(float value)
        {
            return Clamp(value, 0f, 1f);
        }

        public static float MoveTowards(float current, float target, float maxDelta)
        {
            if (Abs(target - current) <= maxDelta)
            {
                return target;
            }
            return current + (target - current >= 0f ? 1f : -1f) * maxDelta;
        }

        public static float PingPong(float t, float length)
        {
            float twice = length * 2f;
            t = Clamp(t - (float)Math.Floor(t / twice) * twice, 0f, twice);
            return length - Abs(t - length);
        }

        public static bool Approximately(float a, float b)
        {
            return Abs(b - a) < Math.Max(0.000001f * Math.Max(Abs(a), Abs(b)), float.Epsilon * 8f);
        }
    }
}
