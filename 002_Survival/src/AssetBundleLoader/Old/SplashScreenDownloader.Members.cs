using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace AssetBundleLoader.Old
{
    public partial class SplashScreenDownloader
    {
        /// <summary>
        /// A bundle is taken from the device when it isn't served only remotely and its file is kept.
        /// </summary>
        private bool UseLocal(BundleData data) =>
            data != null && !data.UseRemote && File.Exists(data.LocalPath ?? Path.Combine(BundleData.DestLocalData, data.Name));

        /// <summary>
        /// The bundle an entry of the manifest names: served from the server's address, kept under its name.
        /// </summary>
        private BundleData GetBundleData(BundleJson json)
        {
            var data = new BundleData(json.Name, Survival.Global.abUrl + (json.Path ?? json.Name), json.Size, json.Version)
            {
                Dependencies = json.Dependencies.ConvertAll(x => x.Name)
            };
            data.ComposeDestLocalPath(BundleData.DestLocalData);
            return data;
        }

        private bool IsDatabaseBundle(BundleData data) => data is DatabaseAssetBundleData;

        private System.Action<int> _onProgress;
        private System.Action _onDownloaded;
        private System.Action<int> _onResult;
        private bool _failed;

        /// <summary>
        /// Downloads the platform's bundles, telling the percent done, the end, and the result: 3 when
        /// every bundle came, 1 when one failed.
        /// </summary>
        public void StartDownload(string platform, System.Action<int> onProgress, System.Action onDownloaded, System.Action<int> onResult)
        {
            _onProgress = onProgress;
            _onDownloaded = onDownloaded;
            _onResult = onResult;
            _failed = false;
            StartDownload(false);
        }

        /// <summary>
        /// The bundles came: they are kept, and the loading screen leads on to the game.
        /// </summary>
        public void StartSuccessCallback()
        {
            SendMessageLoadingComplete();
            DoShowFakeLoading();
        }

        /// <summary>
        /// A bundle failed: the player is asked to check the connection and try again.
        /// </summary>
        public void StartErrorCallback() => OpenNoInternetWindowPopup();

        /// <summary>
        /// Closes the named bundle, or every bundle when no name is given.
        /// </summary>
        private void UnloadBundle(string name)
        {
            if (name == null)
                AssetBundle.UnloadAllAssetBundles(false);
            else
                BundleData.Bundles.Find(x => x.Name == name)?.Unload();
        }
    }

    /// <summary>
    /// The server the bundles' manifest is read from: a JSON list of bundles (manifest.json) at its address.
    /// </summary>
    public interface IRemoteStorage
    {
        System.Collections.IEnumerator GetManifest(System.Action<AssetBundleManifest> onManifest, System.Action<bool, float> onProgress);
    }

    public static class RemoteStorageFactory
    {
        public static IRemoteStorage Create(string url) => new RemoteStorage { Url = url };

        private class RemoteStorage : IRemoteStorage
        {
            public string Url;

            public System.Collections.IEnumerator GetManifest(System.Action<AssetBundleManifest> onManifest, System.Action<bool, float> onProgress)
            {
                var request = UnityEngine.Networking.UnityWebRequest.Get(Url + "manifest.json");
                yield return request.SendWebRequest();
                var failed = request.responseCode != 200L;
                onProgress?.Invoke(failed, 1f);
                if (!failed)
                    onManifest(new BundlesManifest { Bundles = JsonUtility.FromJson<BundleJsonList>(request.downloadHandler.text) });
            }
        }
    }

    /// <summary>
    /// A manifest read from the server, with the bundles it lists.
    /// </summary>
    public class BundlesManifest : AssetBundleManifest
    {
        public BundleJsonList Bundles;
    }

    public static class ManifestBundles
    {
        public static BundleJsonList GetAllBundles(this AssetBundleManifest manifest) =>
            (manifest as BundlesManifest)?.Bundles ?? new BundleJsonList { JsonList = new List<BundleJson>() };
    }
}
