// Stand-in for the engine's Animation and AnimationState (UnityEngine): records clip speeds and cross-fades.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animation : Behaviour
    {
        private readonly Dictionary<string, AnimationState> m_States = new Dictionary<string, AnimationState>();

        /// <summary>
        /// Host: the clip given to the last CrossFade, or null.
        /// </summary>
        public string LastCrossFade { get; private set; }

        /// <summary>
        /// Host: the fade length given to the last CrossFade.
        /// </summary>
        public float LastFadeLength { get; private set; }

        /// <summary>
        /// The state of the named clip, made on first use.
        /// </summary>
        public AnimationState this[string name]
        {
            get
            {
                AnimationState state;
                if (!m_States.TryGetValue(name, out state))
                {
                    state = new AnimationState(name);
                    m_States[name] = state;
                }
                return state;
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
        internal AnimationState(string name)
        {
            this.name = name;
        }

        public string name { get; set; }

        public float speed { get; set; } = 1f;
    }
}
