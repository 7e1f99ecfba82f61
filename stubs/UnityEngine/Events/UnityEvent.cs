// Stand-in for the engine's UnityEvent, UnityEvent<T0> and UnityEvent<T0, T1, T2> (UnityEngine.Events), for running the launcher's scripts off the headset.
using System;

namespace UnityEngine.Events
{
    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call)
        {
            AddCall(call);
        }

        public void RemoveListener(UnityAction call)
        {
            RemoveCall(call);
        }

        public void Invoke()
        {
            foreach (Delegate call in PrepareInvoke())
            {
                ((UnityAction)call)();
            }
        }
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call)
        {
            AddCall(call);
        }

        public void RemoveListener(UnityAction<T0> call)
        {
            RemoveCall(call);
        }

        public void Invoke(T0 arg0)
        {
            foreach (Delegate call in PrepareInvoke())
            {
                ((UnityAction<T0>)call)(arg0);
            }
        }
    }

    [Serializable]
    public class UnityEvent<T0, T1, T2> : UnityEventBase
    {
        public void AddListener(UnityAction<T0, T1, T2> call)
        {
            AddCall(call);
        }

        public void RemoveListener(UnityAction<T0, T1, T2> call)
        {
            RemoveCall(call);
        }

        public void Invoke(T0 arg0, T1 arg1, T2 arg2)
        {
            foreach (Delegate call in PrepareInvoke())
            {
                ((UnityAction<T0, T1, T2>)call)(arg0, arg1, arg2);
            }
        }
    }
}
