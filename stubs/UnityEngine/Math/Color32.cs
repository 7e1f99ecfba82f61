// Stand-in for the engine's Color32 (UnityEngine), for running the launcher's scripts off the headset.
using System;

namespace UnityEngine
{
    [Serializable]
    public struct Color32
    {
        public byte r;
        public byte g;
        public byte b;
        public byte a;

        // Each channel clamped to 0..1 and rounded to the nearest of 0..255.
        public static implicit operator Color32(Color c)
        {
            return new Color32 { r = ToByte(c.r), g = ToByte(c.g), b = ToByte(c.b), a = ToByte(c.a) };
        }

        private static byte ToByte(float f)
        {
            return (byte)Mathf.Round(Mathf.Clamp01(f) * 255f);
        }
    }
}
