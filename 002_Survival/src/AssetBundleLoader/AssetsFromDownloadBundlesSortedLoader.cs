/*
 * Loads a set of asset bundles in the order their manifest dictates. StartLoadWithSort turns each
 * bundle path into a name, queues the names with the manifest getter and starts it. Once that
 * getter reports done, the manifest sorter orders the names and the asset loader receives the
 * matching paths in that order. _bundles and _paths are parallel arrays filled at start and read
 * when sorting. Progress from the asset loader and a manifest error both go to the one listener
 * set by Listen, which must be set before loading starts.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using AssetBundleLoader.AssetLoader;
using AssetBundleLoader.ManifestGetter;
using UnityEngine;

namespace AssetBundleLoader
{
    public class AssetsFromDownloadBundlesSortedLoader
    {
        private readonly IManifestGetter _manifestGetter;
        private readonly IAssetLoader _assetLoader;
        private readonly ManifestSorter _manifestSorter;

        private Action<AssetLoadState> _getAssetsProgressCallback;
        private string[] _bundles;
        private string[] _paths;

        public int CurrentLoaded => _assetLoader.CurrentLoaded;
        public int TotalLoad => _assetLoader.TotalLoad;

        public void Listen(Action<AssetLoadState> getAssetsProgressCallback)
        {
            _getAssetsProgressCallback = getAssetsProgressCallback;
        }

        public void StartLoadWithSort(string[] bundles, string manifestPath)
        {
            _manifestGetter.GetManifest(manifestPath, GetManifestProgressCallback);

            _bundles = new string[bundles.Length];
            _paths = bundles;

            for (var i = 0; i < bundles.Length; i++)
            {
                // The name is the second-to-last '/' segment, so "Bundles/weapons/weapons" gives
                // "weapons"; a path with no '/' has one segment and throws.
                _bundles[i] = GetName(bundles[i]);
                _manifestGetter.AddBundleToQueue(_bundles[i]);
            }

            _manifestGetter.StartLoad();
        }

        /// <summary>
        /// Loads the listed bundles in the order the manifest beside them gives; answers with the
        /// list and whether the last one loaded.
        /// </summary>
        public Task<(string[], bool)> LoadBundleList(string[] bundles)
        {
            if (bundles.Length == 0)
                return Task.FromResult((bundles, true));

            var loaded = new TaskCompletionSource<(string[], bool)>();
            // Listen keeps one callback, so a later call replaces this one, and TrySetResult
            // ignores any state that arrives after the first end state.
            Listen(state =>
            {
                if (state == AssetLoadState.LoadDone || state == AssetLoadState.Error)
                    loaded.TrySetResult((bundles, state == AssetLoadState.LoadDone));
            });
            StartLoadWithSort(bundles, Path.Combine(Constants.PathToExtract, Constants.Platform));
            return loaded.Task;
        }

        private void StartLoadAssets()
        {
            _manifestSorter.CalculateLoadOrder(_bundles);
            _assetLoader.Listen(GetAssetsProgressCallback);
            // Each sorted name is mapped back to its path by its index in _bundles, so a duplicate
            // name maps to its first path.
            _assetLoader.LoadAssets(Array.ConvertAll(_manifestSorter.GetLoadOrder(), x => _paths[Array.IndexOf(_bundles, x)]));
        }
        
        private string GetName(string path)
        {
            var split = path.Split('/');
            return split[split.Length-2];
        }
        
        private void GetManifestProgressCallback(ManifestGetState state)
        {
            switch (state)
            {
                case ManifestGetState.GetDone:
                    StartLoadAssets();
                    break;
                case ManifestGetState.Error:
                    _getAssetsProgressCallback.Invoke(AssetLoadState.Error);
                    break;
            }
        }

        private void GetAssetsProgressCallback(AssetLoadState state)
        {
            _getAssetsProgressCallback.Invoke(state);
        }
    }
}
