// Stand-in for the engine's Input, KeyCode and Gyroscope (UnityEngine), for running the launcher's scripts off the headset.
using System.Collections.Generic;

namespace UnityEngine
{
    // Key codes with the engine's values (the keys the launcher uses).
    public enum KeyCode
    {
        Space = 32,
        A = 97,
    }

    // The device gyroscope; the host sets attitude.
    public class Gyroscope
    {
        public bool enabled { get; set; }

        public Quaternion attitude { get; set; } = Quaternion.identity;
    }

    // State the host sets between frames; a press or release reads as down or up during the next frame only.
    public static class Input
    {
        private sealed class ButtonState
        {
            public bool Held;
            public int DownFrame = -1;
            public int UpFrame = -1;
        }

        // Keys (KeyCode) and mouse buttons (int).
        private static readonly Dictionary<object, ButtonState> Buttons = new Dictionary<object, ButtonState>();
        private static readonly Dictionary<string, float> Axes = new Dictionary<string, float>();

        public static Gyroscope gyro { get; private set; } = new Gyroscope();

        public static bool GetKeyDown(KeyCode key)
        {
            return State(key).DownFrame == Time.frameCount;
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return State(key).UpFrame == Time.frameCount;
        }

        public static bool GetMouseButton(int button)
        {
            return State(button).Held;
        }

        public static float GetAxis(string axisName)
        {
            float v;
            return Axes.TryGetValue(axisName, out v) ? v : 0f;
        }

        // Host API.
        public static void SetKey(KeyCode key, bool down)
        {
            Set(key, down);
        }

        // Host API: 0 left, 1 right, 2 middle.
        public static void SetMouseButton(int button, bool down)
        {
            Set(button, down);
        }

        // Host API: the value GetAxis(name) returns, e.g. "Mouse X".
        public static void SetAxis(string name, float value)
        {
            Axes[name] = value;
        }

        private static ButtonState State(object key)
        {
            ButtonState s;
            if (!Buttons.TryGetValue(key, out s))
            {
                Buttons[key] = s = new ButtonState();
            }
            return s;
        }

        private static void Set(object key, bool down)
        {
            ButtonState s = State(key);
            if (s.Held != down)
            {
                s.Held = down;
                if (down)
                {
                    s.DownFrame = Time.frameCount + 1;
                }
                else
                {
                    s.UpFrame = Time.frameCount + 1;
                }
            }
        }

        internal static void Reset()
        {
            Buttons.Clear();
            Axes.Clear();
            gyro = new Gyroscope();
        }
    }
}
