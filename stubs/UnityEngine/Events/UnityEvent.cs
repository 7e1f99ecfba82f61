// Stand-in for the engine's UnityAction delegates and UnityEvent classes (UnityEngine.Events): listeners added from code.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    public delegate void UnityAction<T0, T1, T2>(T0 arg0, T1 arg1, T2 arg2);

    [Serializable]
    public abstract class UnityEventBase
    {
        // Invoke runs a copy, so listeners added or removed meanwhile count from the next Invoke.
        internal readonly List<Delegate> m_Calls = new List<Delegate>();

        public void RemoveAllListeners()
        {
            m_Calls.Clear();
        }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call)
        {
            m_Calls.Add(call);
        }

        // Removes every listener with the same target and method.
        public void RemoveListener(UnityAction call)
        {
            m_Calls.RemoveAll(call.Equals);
        }

        public void Invoke()
        {
            foreach (UnityAction call in m_Calls.ToArray())
            {
                call();
            }
        }
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call)
        {
            m_Calls.Add(call);
        }

        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> call in m_Calls.ToArray())
            {
                call(arg0);
            }
        }
    }

    [Serializable]
    public class UnityEvent<T0, T1, T2> : UnityEventBase
    {
        public void AddListener(UnityAction<T0, T1, T2> call)
        {
            m_Calls.Add(call);
        }

        public void Invoke(T0 arg0, T1 arg1, T2 arg2)
        {
            foreach (UnityAction<T0, T1, T2> call in m_Calls.ToArray())
            {
                call(arg0, arg1, arg2);
            }
        }
    }
}
