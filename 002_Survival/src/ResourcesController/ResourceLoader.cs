/*
 * Caches assets from Unity's Resources folders in one static dictionary keyed by the path string's
 * hash code, so Get loads a path once and serves the cached object afterward. Unload releases one
 * asset and drops its entry, while OnUnloadLevel empties the whole cache without releasing any
 * asset.
 */
using System.Collections.Generic;
using LoadLevelManager.Signals;
using UnityEngine;

namespace ResourcesController
{
    public class ResourceLoader
    {
        private readonly UnloadLevel _unloadLevel;
        private static readonly Dictionary<int, Object> _resources = new();

        private void Listen() => _unloadLevel.Add(OnUnloadLevel);
        private void Unlisten() => _unloadLevel.Remove(OnUnloadLevel);

        private void OnUnloadLevel()
        {
            _resources.Clear();
        }

        public static void Unload(string path)
        {
            var hash = path.GetHashCode();

            if (!_resources.ContainsKey(hash))
                return;

            Resources.UnloadAsset(_resources[hash]);
            _resources.Remove(hash);
        }

        public static T Get<T>(string path) where T: Object
        {
            if (_resources.Count == 0)
                return Load<T>(path);

            var hash = path.GetHashCode();

            if (!_resources.ContainsKey(hash))
                return Load<T>(path);

            // The stored object is cast to the requested T here; a path first loaded as one type
            // and later asked for as an unrelated type throws InvalidCastException.
            return (T) _resources[hash];
        }
          

        private static T Load<T>(string path) where T: Object
        {
            var key = path.GetHashCode();
            // When nothing at the path matches T, Resources.Load gives null and that null is
            // cached too, so later Get calls return null without loading again.
            var res = Resources.Load<T>(path);
            _resources.Add(key, res);
            return res;
        }

        public static bool IsFolderResourcesExists()
        {
            return Resources.Load("") == null;
        }
    }
}
