// Stand-in for the tracking device SDK's NoloVR_Controller: per-device buttons, touchpad and pose that the host sets.
using System.Collections.Generic;
using UnityEngine;

public class NoloVR_Controller
{
    private static readonly Dictionary<NoloDeviceType, NoloDevice> devices = new Dictionary<NoloDeviceType, NoloDevice>();

    public static NoloDevice GetDevice(NoloDeviceType type)
    {
        NoloDevice device;
        if (!devices.TryGetValue(type, out device))
        {
            device = new NoloDevice();
            devices[type] = device;
        }
        return device;
    }

    /// <summary>
    /// Forgets every device (tests).
    /// </summary>
    public static void Reset()
    {
        devices.Clear();
    }

    /// <summary>
    /// One tracked device. A change made between frames shows as Down/Up during the next frame only.
    /// </summary>
    public class NoloDevice
    {
        // State the host sets.
        public bool connected;
        public int electricity;
        public float version;
        public Nolo_Transform pose = new Nolo_Transform { pos = Vector3.zero, rot = Quaternion.identity };

        private readonly HashSet<NoloButtonID> held = new HashSet<NoloButtonID>();
        private readonly Dictionary<NoloButtonID, int> downFrames = new Dictionary<NoloButtonID, int>();
        private readonly Dictionary<NoloButtonID, int> upFrames = new Dictionary<NoloButtonID, int>();
        private bool touching;
        private int touchDownFrame = -1;
        private int touchUpFrame = -1;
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
            if (touch == touching)
            {
                return;
            }
            touching = touch;
            if (touch)
            {
                touchDownFrame = Time.frameCount + 1;
            }
            else
            {
                touchUpFrame = Time.frameCount + 1;
            }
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

        public bool GetNoloTouchUp(NoloTouchID touch)
        {
            return touchUpFrame == Time.frameCount;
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
