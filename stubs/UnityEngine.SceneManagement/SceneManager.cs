// Stand-in for UnityEngine.SceneManagement (Unity engine): scenes are not here; LoadScene records the
// request and the start (EngineLoop.TakeSceneRequest / SceneLoaded) builds the next scene's context.
using System;
using UnityEngine;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public partial struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
        public bool IsValid() { return name != null; }
    }

    public static partial class SceneManager
    {
        static Scene _active;
        static string _requested;
        static AsyncOperation _pending;

        public static event Action<Scene, LoadSceneMode> sceneLoaded;
        public static event Action<Scene> sceneUnloaded;
        public static event Action<Scene, Scene> activeSceneChanged;

        public static Scene GetActiveScene() { return _active; }
        public static void LoadScene(string sceneName) { _requested = sceneName; }
        public static void LoadScene(string sceneName, LoadSceneMode mode) { _requested = sceneName; }
        public static void LoadScene(int sceneBuildIndex) { _requested = "#" + sceneBuildIndex; }
        public static AsyncOperation LoadSceneAsync(string sceneName) { return LoadSceneAsync(sceneName, LoadSceneMode.Single); }
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            _requested = sceneName;
            _pending = new AsyncOperation { isDone = false };
            return _pending;
        }
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) { return LoadSceneAsync("#" + sceneBuildIndex); }

        /// <summary>The host's side: the scene asked for since the last call, or null.</summary>
        public static string TakeRequest()
        {
            var name = _requested;
            _requested = null;
            return name;
        }

        /// <summary>The host's side: the old scene's objects are gone and the named scene is the active one.</summary>
        public static void Loaded(string name, int buildIndex)
        {
            var old = _active;
            if (old.IsValid()) sceneUnloaded?.Invoke(old);
            _active = new Scene { name = name, buildIndex = buildIndex };
            activeSceneChanged?.Invoke(old, _active);
            sceneLoaded?.Invoke(_active, LoadSceneMode.Single);
            var pending = _pending;
            _pending = null;
            pending?.Finish();
        }
    }
}
