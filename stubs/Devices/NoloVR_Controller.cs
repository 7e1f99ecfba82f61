// Stand-in for the tracking device SDK's NoloVR_Controller: per-device buttons, touchpad and pose that the host sets.
using System.Collections.Generic;
using UnityEngine;

public class NoloVR_Controller
{
    private static readonly Dictionary<NoloDeviceType, NoloDevice> devices = new Dictionary<NoloDeviceType, NoloDevice>();

    public static NoloDevice GetDevice(NoloDeviceType type)
    {
        if (!devices.ContainsKey(type))
        {
            devices[type] = new NoloDevice();
        }
        return devices[type];
    }

    // Forgets every device (tests).
    public static void Reset()
    {
        devices.Clear();
    }

    // One tracked device. A change made between frames shows as Down/Up during the next frame only.
    public class NoloDevice
    {
        // State the host sets.
        public bool connected;
        public int electricity;
        public float version;
        public Nolo_Transform pose = new Nolo_Transform { rot = Quaternion.identity };

        private readonly HashSet<NoloButtonID> held = new HashSet<NoloButtonID>();
        private readonly Dictionary<NoloButtonID, int> downFrames = new Dictionary<NoloButtonID, int>();
        private readonly Dictionary<NoloButtonID, int> upFrames = new Dictionary<NoloButtonID, int>();
        private bool touching;
        private int touchDownFrame = -1;
        private Vector2 axis;

        public void Press(NoloButtonID button)
        {
            if (held.Add(button))
            {
                downFrames[button] = Time.frameCount + 1;
            }
        }

        public void Release(NoloButtonID button)
        {
            if (held.Remove(button))
            {
                upFrames[button] = Time.frameCount + 1;
            }
        }

        public void Touch(bool touch)
        {
            if (touch && !touching)
            {
                touchDownFrame = Time.frameCount + 1;
            }
            touching = touch;
        }

        public void SetAxis(Vector2 value)
        {
            axis = value;
        }

        public bool GetNoloButtonDown(NoloButtonID button)
        {
            int frame;
            return downFrames.TryGetValue(button, out frame) && frame == Time.frameCount;
        }

        public bool GetNoloButtonUp(NoloButtonID button)
        {
            int frame;
            return upFrames.TryGetValue(button, out frame) && frame == Time.frameCount;
        }

        public bool GetNoloButtonPressed(NoloButtonID button)
        {
            return held.Contains(button);
        }

        public bool GetNoloTouchDown(NoloTouchID touch)
        {
            return touchDownFrame == Time.frameCount;
        }

        public bool GetNoloTouchPressed(NoloTouchID touch)
        {
            return touching;
        }

        public Vector2 GetAxis(NoloTouchID touch)
        {
            return axis;
        }

        public Nolo_Transform GetPose()
        {
            return pose;
        }
    }
}
