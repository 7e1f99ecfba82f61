// Stand-in for the engine's Rect (UnityEngine), for running the launcher's scripts off the headset.
using System;

namespace UnityEngine
{
    [Serializable]
    public struct Rect
    {
        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        public float x { get; }
        public float y { get; }
        public float width { get; }
        public float height { get; }

        public Vector2 size
        {
            get { return new Vector2(width, height); }
        }
    }
}
