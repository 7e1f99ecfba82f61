// Stand-in for the engine's scene loading (UnityEngine.SceneManagement, AsyncOperation), for running the launcher's scripts off the headset.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    // A background scene load: progress climbs 0.1 a frame to 0.9, then waits for allowSceneActivation.
    public class AsyncOperation : YieldInstruction
    {
        internal string SceneName;
        internal int Steps;

        public float progress { get; internal set; }

        public bool isDone { get; internal set; }

        public bool allowSceneActivation { get; set; } = true;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    // Scenes are what the host registers: a build run with awakening deferred, then Awake/OnEnable per object in creation order.
    public static class SceneManager
    {
        private static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        private static readonly List<AsyncOperation> Loads = new List<AsyncOperation>();
        private static string _activeScene;

        // Host API: what the scene `name` holds.
        public static void RegisterScene(string name, Action build)
        {
            Scenes[name] = build;
        }

        public static Scene GetActiveScene()
        {
            return new Scene { name = _activeScene };
        }

        // Destroys every object not kept by DontDestroyOnLoad, then builds the scene.
        public static void LoadScene(string sceneName)
        {
            if (!Known(sceneName))
            {
                return;
            }
            Engine.DestroyScene(false);
            _activeScene = sceneName;
            bool wasDeferred = Engine.AwakeningDeferred;
            Engine.AwakeningDeferred = true;
            try
            {
                Scenes[sceneName]?.Invoke();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
            Engine.AwakeningDeferred = wasDeferred;
            if (!wasDeferred)
            {
                Engine.AwakenAll();
            }
        }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            if (!Known(sceneName))
            {
                return null;
            }
            AsyncOperation op = new AsyncOperation { SceneName = sceneName };
            Loads.Add(op);
            return op;
        }

        private static bool Known(string sceneName)
        {
            if (sceneName != null && Scenes.ContainsKey(sceneName))
            {
                return true;
            }
            Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings.");
            return false;
        }

        // Once a frame: a load already at 0.9 with activation allowed completes.
        internal static void FrameStep()
        {
            foreach (AsyncOperation op in Loads.ToArray())
            {
                if (op.Steps < 9)
                {
                    op.progress = ++op.Steps / 10f;
                }
                else if (op.allowSceneActivation)
                {
                    Loads.Remove(op);
                    LoadScene(op.SceneName);
                    op.progress = 1f;
                    op.isDone = true;
                }
            }
        }

        internal static void Reset()
        {
            Scenes.Clear();
            Loads.Clear();
            _activeScene = null;
        }
    }
}
