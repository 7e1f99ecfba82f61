// Stand-in for the engine's Input, KeyCode and Gyroscope (UnityEngine), for running the launcher's scripts off the headset.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Key codes with the engine's values (the keys the launcher and its host use).</summary>
    public enum KeyCode
    {
        None = 0,
        Backspace = 8,
        Tab = 9,
        Return = 13,
        Escape = 27,
        Space = 32,
        Alpha0 = 48,
        Alpha1 = 49,
        Alpha2 = 50,
        Alpha3 = 51,
        Alpha4 = 52,
        Alpha5 = 53,
        Alpha6 = 54,
        Alpha7 = 55,
        Alpha8 = 56,
        Alpha9 = 57,
        A = 97,
        B = 98,
        C = 99,
        D = 100,
        E = 101,
        F = 102,
        G = 103,
        H = 104,
        I = 105,
        J = 106,
        K = 107,
        L = 108,
        M = 109,
        N = 110,
        O = 111,
        P = 112,
        Q = 113,
        R = 114,
        S = 115,
        T = 116,
        U = 117,
        V = 118,
        W = 119,
        X = 120,
        Y = 121,
        Z = 122,
        UpArrow = 273,
        DownArrow = 274,
        RightArrow = 275,
        LeftArrow = 276,
        Mouse0 = 323,
        Mouse1 = 324,
        Mouse2 = 325,
    }

    /// <summary>The device gyroscope; the host sets attitude.</summary>
    public class Gyroscope
    {
        public bool enabled { get; set; }

        public Quaternion attitude { get; set; } = Quaternion.identity;
    }

    /// <summary>
    /// Input state the host sets between frames. A key pressed between frames reads as down during
    /// the next frame only; likewise for release.
    /// </summary>
    public static class Input
    {
        private sealed class ButtonState
        {
            public bool Held;
            public int DownFrame = -1;
            public int UpFrame = -1;
        }

        private static readonly Dictionary<KeyCode, ButtonState> Keys = new Dictionary<KeyCode, ButtonState>();
        private static readonly Dictionary<int, ButtonState> MouseButtons = new Dictionary<int, ButtonState>();
        private static readonly Dictionary<string, float> Axes = new Dictionary<string, float>();

        public static Gyroscope gyro { get; private set; } = new Gyroscope();

        public static bool GetKey(KeyCode key)
        {
            ButtonState s;
            return Keys.TryGetValue(key, out s) && s.Held;
        }

        public static bool GetKeyDown(KeyCode key)
        {
            ButtonState s;
            return Keys.TryGetValue(key, out s) && s.DownFrame == Time.frameCount;
        }

        public static bool GetKeyUp(KeyCode key)
        {
            ButtonState s;
            return Keys.TryGetValue(key, out s) && s.UpFrame == Time.frameCount;
        }

        public static bool GetMouseButton(int button)
        {
            ButtonState s;
            return MouseButtons.TryGetValue(button, out s) && s.Held;
        }

        public static float GetAxis(string axisName)
        {
            float v;
            return Axes.TryGetValue(axisName, out v) ? v : 0f;
        }

        /// <summary>Host API: press or release a key.</summary>
        public static void SetKey(KeyCode key, bool down)
        {
            Set(Keys, key, down);
        }

        /// <summary>Host API: press or release a mouse button (0 left, 1 right, 2 middle).</summary>
        public static void SetMouseButton(int button, bool down)
        {
            Set(MouseButtons, button, down);
        }

        /// <summary>Host API: the value GetAxis(name) returns, e.g. "Mouse X".</summary>
        public static void SetAxis(string name, float value)
        {
            Axes[name] = value;
        }

        private static void Set<TKey>(Dictionary<TKey, ButtonState> states, TKey key, bool down)
        {
            ButtonState s;
            if (!states.TryGetValue(key, out s))
            {
                s = new ButtonState();
                states[key] = s;
            }
            if (s.Held == down)
            {
                return;
            }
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

        internal static void Reset()
        {
            Keys.Clear();
            MouseButtons.Clear();
            Axes.Clear();
            gyro = new Gyroscope();
        }
    }
}
