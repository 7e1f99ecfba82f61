// Stand-in for the engine's UnityEventBase (UnityEngine.Events): the listener list shared by every UnityEvent.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    [Serializable]
    public abstract class UnityEventBase
    {
        private readonly List<Delegate> m_Calls = new List<Delegate>();

        /// <summary>
        /// Removes every listener added from code.
        /// </summary>
        public void RemoveAllListeners()
        {
            m_Calls.Clear();
        }

        internal void AddCall(Delegate call)
        {
            m_Calls.Add(call);
        }

        /// <summary>
        /// Removes every listener with the same target and method as call.
        /// </summary>
        internal void RemoveCall(Delegate call)
        {
            m_Calls.RemoveAll(c => c.Equals(call));
        }

        /// <summary>
        /// A copy of the listeners, so that listeners added or removed while invoking take effect
        /// on the next Invoke only.
        /// </summary>
        internal Delegate[] PrepareInvoke()
        {
            return m_Calls.ToArray();
        }
    }
}
