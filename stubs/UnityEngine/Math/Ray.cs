// Stand-in for the engine's Ray (UnityEngine), for running the launcher's scripts off the headset.
namespace UnityEngine
{
    public struct Ray
    {
        public Vector3 origin;
        public Vector3 direction;

        // The direction is stored normalized, as the engine does.
        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction.normalized;
        }
    }
}
