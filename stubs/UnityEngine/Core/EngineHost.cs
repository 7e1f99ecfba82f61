// Stand-in for the engine's player loop (UnityEngine), driven by the host program and tests.
using System;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    // Host API: runs frames of a fixed 1/60 s step, and resets the engine for tests.
    public static class EngineHost
    {
        public static void Frame()
        {
            Time.frameCount++;
            Time.Now += 1.0 / 60.0;
            Engine.RunStartAndUpdate();
            CoroutineRunner.Resume(false);
            SceneManager.FrameStep();
            CoroutineRunner.Resume(true);
            Engine.ProcessDestroyQueue();
        }

        public static void RunFrames(int n)
        {
            for (int i = 0; i < n; i++)
            {
                Frame();
            }
        }

        // ceil(seconds * 60) frames, float noise such as 2.2f * 60 = 132.00003 ignored.
        public static void RunSeconds(float seconds)
        {
            RunFrames((int)Math.Ceiling(seconds * 60.0 - 1e-3));
        }

        // Destroys every object (with callbacks); clears the clock, Input, the scenes and the PlayerPrefs read.
        public static void Reset()
        {
            Engine.Reset();
            Time.frameCount = 0;
            Time.Now = 0;
            Input.Reset();
            SystemInfo.supportsGyroscope = false;
            SceneManager.Reset();
            PlayerPrefs.Unload();
        }
    }
}
