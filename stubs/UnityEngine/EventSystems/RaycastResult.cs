// Stand-in for the engine's RaycastResult (UnityEngine.EventSystems): one hit of the pointer ray.
namespace UnityEngine.EventSystems
{
    public struct RaycastResult
    {
        public GameObject gameObject { get; set; }

        /// <summary>
        /// The raycaster that found the hit; null for the host's hits (EventSystem.HostHit).
        /// </summary>
        public BaseRaycaster module;

        public float distance;

        public Vector3 worldPosition;

        public Vector3 worldNormal;

        public Vector2 screenPosition;

        /// <summary>
        /// True when there is a hit object. The engine also asks for a module; the host's hits have
        /// none, so only the object counts here.
        /// </summary>
        public bool isValid
        {
            get { return gameObject != null; }
        }

        public void Clear()
        {
            gameObject = null;
            module = null;
            distance = 0f;
            worldPosition = Vector3.zero;
            worldNormal = Vector3.zero;
            screenPosition = Vector2.zero;
        }
    }
}
