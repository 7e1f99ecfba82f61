// Stand-in for the engine's AbstractEventData and BaseEventData (UnityEngine.EventSystems), the data sent with UI events.
namespace UnityEngine.EventSystems
{
    public abstract class AbstractEventData
    {
        protected bool m_Used;

        /// <summary>
        /// Clears used; the rest of the data is kept.
        /// </summary>
        public virtual void Reset()
        {
            m_Used = false;
        }

        public virtual void Use()
        {
            m_Used = true;
        }

        public virtual bool used
        {
            get { return m_Used; }
        }
    }

    public class BaseEventData : AbstractEventData
    {
        /// <summary>
        /// Nothing here reads the event system back, so it is not kept.
        /// </summary>
        public BaseEventData(EventSystem eventSystem)
        {
        }
    }
}
