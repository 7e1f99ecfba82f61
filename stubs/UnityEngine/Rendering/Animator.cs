// Stand-in for the engine's Animator (UnityEngine): records its bool and trigger parameters and the state it is told to play.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        private readonly Dictionary<string, bool> m_Bools = new Dictionary<string, bool>();

        /// <summary>
        /// Host: the name given to the last SetTrigger, or null.
        /// </summary>
        public string LastTrigger { get; private set; }

        /// <summary>
        /// Host: the state name given to the last Play, or null.
        /// </summary>
        public string PlayedState { get; private set; }

        public void SetBool(string name, bool value)
        {
            m_Bools[name] = value;
        }

        /// <summary>
        /// The bool last set, or whether the trigger of that name is set; false when never set.
        /// </summary>
        public bool GetBool(string name)
        {
            bool value;
            return m_Bools.TryGetValue(name, out value) && value;
        }

        /// <summary>
        /// Sets the trigger; with no state machine here it stays set until ResetTrigger.
        /// </summary>
        public void SetTrigger(string name)
        {
            m_Bools[name] = true;
            LastTrigger = name;
        }

        public void ResetTrigger(string name)
        {
            m_Bools[name] = false;
        }

        public void Play(string stateName)
        {
            PlayedState = stateName;
        }
    }
}
