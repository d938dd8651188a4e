// Stand-in for the Unity engine: SceneManagement (scenes are not written: a load clears what is not DontDestroyOnLoad).
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    /// <summary>
    /// Queues loads for the next frame; each then destroys root objects not flagged dontDestroy,
    /// renames the active scene and reports Single, creating nothing.
    /// </summary>
    public enum LoadSceneMode { Single = 0, Additive = 1 }

    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        static Scene active = new Scene { name = "Main" };
        static readonly List<KeyValuePair<string, AsyncOperation>> pending = new List<KeyValuePair<string, AsyncOperation>>();

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() { return active; }

        public static void LoadScene(string sceneName) { LoadSceneAsync(sceneName); }

        // The load happens at the start of the next frame, as Unity does.
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            var op = new AsyncOperation();
            pending.Add(new KeyValuePair<string, AsyncOperation>(sceneName, op));
            return op;
        }

        internal static void LoadPending()
        {
            foreach (var load in pending.ToArray())
            {
                pending.Remove(load);
                foreach (var go in new List<GameObject>(GameObject.Live()))
                    if (go.transform.parent == null && !go.dontDestroy) Object.DestroyImmediate(go);
                active = new Scene { name = load.Key };
                load.Value.Complete();
                sceneLoaded?.Invoke(active, LoadSceneMode.Single);
            }
        }
    }
}
