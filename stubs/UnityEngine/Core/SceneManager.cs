// Stand-in for the engine's scene loading (UnityEngine.SceneManagement, AsyncOperation), for running the launcher's scripts off the headset.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>A background scene load: progress climbs 0.1 a frame to 0.9, then waits for allowSceneActivation.</summary>
    public class AsyncOperation : YieldInstruction
    {
        internal string SceneName;
        internal int Steps;

        internal AsyncOperation()
        {
        }

        public float progress { get; internal set; }

        public bool isDone { get; internal set; }

        public bool allowSceneActivation { get; set; } = true;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        internal Scene(string name)
        {
            this.name = name;
        }

        public string name { get; }
    }

    /// <summary>
    /// Scenes are what the host registers: a build action run with awakening deferred, after which
    /// the new objects are awoken in creation order.
    /// </summary>
    public static class SceneManager
    {
        private static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        private static readonly List<AsyncOperation> Loads = new List<AsyncOperation>();
        private static string _activeScene;

        /// <summary>Host API: what the scene `name` holds.</summary>
        public static void RegisterScene(string name, Action build)
        {
            Scenes[name] = build;
        }

        public static Scene GetActiveScene()
        {
            return new Scene(_activeScene);
        }

        /// <summary>
        /// Destroys every object not kept by DontDestroyOnLoad, runs the scene's build with
        /// awakening deferred, then gives Awake/OnEnable per object in creation order.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            Action build;
            if (sceneName == null || !Scenes.TryGetValue(sceneName, out build))
            {
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings.");
                return;
            }
            Engine.DestroyScene(false);
            _activeScene = sceneName;
            bool wasDeferred = Engine.AwakeningDeferred;
            Engine.AwakeningDeferred = true;
            try
            {
                if (build != null)
                {
                    build();
                }
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
            finally
            {
                Engine.AwakeningDeferred = wasDeferred;
            }
            if (!Engine.AwakeningDeferred)
            {
                Engine.AwakenAll();
            }
        }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            if (sceneName == null || !Scenes.ContainsKey(sceneName))
            {
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings.");
                return null;
            }
            AsyncOperation op = new AsyncOperation();
            op.SceneName = sceneName;
            Loads.Add(op);
            return op;
        }

        /// <summary>Once a frame: loads whose progress was already 0.9 with activation allowed complete.</summary>
        internal static void FrameStep()
        {
            foreach (AsyncOperation op in Loads.ToArray())
            {
                if (op.Steps >= 9)
                {
                    if (op.allowSceneActivation)
                    {
                        Loads.Remove(op);
                        LoadScene(op.SceneName);
                        op.progress = 1f;
                        op.isDone = true;
                    }
                }
                else
                {
                    op.Steps++;
                    op.progress = op.Steps / 10f;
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
