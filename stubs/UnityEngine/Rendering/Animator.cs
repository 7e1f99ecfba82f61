// Stand-in for the engine's Animator and Animation (UnityEngine): record the parameters, states, clip speeds and cross-fades they are given.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        private readonly Dictionary<string, bool> m_Bools = new Dictionary<string, bool>();

        // Host: the name given to the last SetTrigger and the state given to the last Play.
        public string LastTrigger { get; private set; }

        public string PlayedState { get; private set; }

        public void SetBool(string name, bool value)
        {
            m_Bools[name] = value;
        }

        // The bool last set, or whether the trigger of that name was set.
        public bool GetBool(string name)
        {
            bool value;
            return m_Bools.TryGetValue(name, out value) && value;
        }

        public void SetTrigger(string name)
        {
            m_Bools[name] = true;
            LastTrigger = name;
        }

        public void Play(string stateName)
        {
            PlayedState = stateName;
        }
    }

    public class Animation : Behaviour
    {
        private readonly Dictionary<string, AnimationState> m_States = new Dictionary<string, AnimationState>();

        // Host: the clip and fade length given to the last CrossFade.
        public string LastCrossFade { get; private set; }

        public float LastFadeLength { get; private set; }

        // The state of the named clip, made on first use.
        public AnimationState this[string name]
        {
            get
            {
                if (!m_States.ContainsKey(name))
                {
                    m_States[name] = new AnimationState();
                }
                return m_States[name];
            }
        }

        public void CrossFade(string animation, float fadeLength = 0.3f)
        {
            LastCrossFade = animation;
            LastFadeLength = fadeLength;
        }
    }

    public sealed class AnimationState
    {
        public float speed { get; set; } = 1f;
    }
}
