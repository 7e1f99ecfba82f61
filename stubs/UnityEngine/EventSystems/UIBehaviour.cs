// Stand-in for the engine's UIBehaviour (UnityEngine.EventSystems), the base of the UI and event system components.
namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour
    {
        public bool IsActive()
        {
            return isActiveAndEnabled;
        }
    }
}
