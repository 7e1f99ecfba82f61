// Stand-in for the engine's player loop (UnityEngine), driven by the host program and tests.
using System;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>Host API: runs frames of a fixed 1/60 s step, and resets the engine for tests.</summary>
    public static class EngineHost
    {
        /// <summary>
        /// One frame: time advances; Start for components not yet started; Update; coroutines
        /// resume; the scene loader's step; end-of-frame coroutines; queued destroys.
        /// </summary>
        public static void Frame()
        {
            Time.Advance();
            Engine.RunStartAndUpdate();
            CoroutineRunner.ResumePhase();
            SceneManager.FrameStep();
            CoroutineRunner.EndOfFramePhase();
            Engine.ProcessDestroyQueue();
        }

        public static void RunFrames(int n)
        {
            for (int i = 0; i < n; i++)
            {
                Frame();
            }
        }

        /// <summary>ceil(seconds * 60) frames (float noise such as 2.2f * 60 = 132.00003 ignored).</summary>
        public static void RunSeconds(float seconds)
        {
            RunFrames((int)Math.Ceiling(seconds * 60.0 - 1e-3));
        }

        /// <summary>
        /// Destroys every live object (with OnDisable/OnDestroy), zeroes the clock, clears Input
        /// (with the gyroscope support flag and the screen size), the registered scenes and the
        /// active scene; PlayerPrefs are read from their file again on next use.
        /// </summary>
        public static void Reset()
        {
            Engine.Reset();
            Time.Reset();
            Input.Reset();
            SystemInfo.Reset();
            Screen.Reset();
            SceneManager.Reset();
            PlayerPrefs.Unload();
        }
    }
}
