// Stand-in for the engine's BaseRaycaster (UnityEngine.EventSystems), the type of RaycastResult.module.
namespace UnityEngine.EventSystems
{
    public abstract class BaseRaycaster : UIBehaviour
    {
        public abstract Camera eventCamera { get; }
    }
}
