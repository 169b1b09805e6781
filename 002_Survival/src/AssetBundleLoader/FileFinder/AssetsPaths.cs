using System;
using System.IO;
using System.Linq;
using AssetBundleLoader.AssetLoader;
using UnityEngine;

namespace AssetBundleLoader.FileFinder
{
    /// <summary>
    /// Where the downloaded bundles are kept: the main bundle in the download folder.
    /// </summary>
    public class AssetsPaths
    {
        public const string MAIN_BUNDLE = "main";

        public static AssetsPaths Instance { get; } = new AssetsPaths();

        public string GetMainPath() => Constants.PathToDownloadFull(MAIN_BUNDLE);
    }

    /// <summary>
    /// Unloads every bundle, and loads again those kept in the download folder.
    /// </summary>
    public static class AssetBundleUnloader
    {
        public static void Unload()
        {
            AssetBundle.UnloadAllAssetBundles(false);
            BundlesManager.Bundles.Clear();
        }

        public static void Load()
        {
            if (Directory.Exists(Constants.PathToDownload))
                new AssetsFromPersistantDataFolder().LoadAssets(Directory.GetFiles(Constants.PathToDownload)
                    .Where(x => Path.GetExtension(x) == "" || x.EndsWith(".unity3d")).ToArray());
        }
    }

    /// <summary>
    /// Loads bundles from files of the streaming assets, each into BundlesManager under its name.
    /// </summary>
    public class AssetsFromStreamingAssetsFolder : IAssetLoader
    {
        private Action<AssetLoadState> _callback;

        protected virtual string Folder => Application.streamingAssetsPath;

        public int CurrentLoaded { get; private set; }

        public int TotalLoad { get; private set; }

        public void Listen(Action<AssetLoadState> extractResourcesProgressCallback) => _callback = extractResourcesProgressCallback;

        public void LoadAssets(string[] assetPaths)
        {
            TotalLoad = assetPaths.Length;
            CurrentLoaded = 0;
            foreach (var path in assetPaths)
            {
                var bundle = AssetBundle.LoadFromFile(Path.Combine(Folder, path));
                if (bundle == null)
                {
                    _callback?.Invoke(AssetLoadState.Error);
                    return;
                }
                BundlesManager.Bundles[Path.GetFileNameWithoutExtension(path)] = bundle;
                CurrentLoaded++;
                _callback?.Invoke(CurrentLoaded < TotalLoad ? AssetLoadState.LoadInProgress : AssetLoadState.LoadDone);
            }
        }

        public void LoadAsset(string assetPath) => LoadAssets(new[] { assetPath });
    }

    /// <summary>
    /// Loads bundles from files of the application's persistent data.
    /// </summary>
    public class AssetsFromPersistantDataFolder : AssetsFromStreamingAssetsFolder
    {
        protected override string Folder => Application.persistentDataPath;
    }
}
