// Stand-in for the engine's InputField (UnityEngine.UI); here it only carries its end-of-edit event.
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class InputField : Selectable
    {
        [Serializable]
        public class SubmitEvent : UnityEvent<string>
        {
        }

        [SerializeField]
        private SubmitEvent m_OnEndEdit = new SubmitEvent();

        public SubmitEvent onEndEdit
        {
            get { return m_OnEndEdit; }
            set { m_OnEndEdit = value; }
        }
    }
}
