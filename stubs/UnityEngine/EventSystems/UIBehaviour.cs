// Stand-in for the engine's UIBehaviour (UnityEngine.EventSystems), the base of the UI and event system components.
namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour
    {
        protected virtual void Awake()
        {
        }

        protected virtual void OnEnable()
        {
        }

        protected virtual void Start()
        {
        }

        protected virtual void OnDisable()
        {
        }

        protected virtual void OnDestroy()
        {
        }

        /// <summary>
        /// True when the component is enabled and its GameObject is active in the hierarchy.
        /// </summary>
        public virtual bool IsActive()
        {
            return isActiveAndEnabled;
        }
    }
}
