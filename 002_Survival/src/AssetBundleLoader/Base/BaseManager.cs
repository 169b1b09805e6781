using System.Collections.Generic;
using System.IO;
using AssetBundleLoader.FileFinder;
using UnityEngine;

namespace AssetBundleLoader.Base
{
    /// <summary>
    /// A feature's manager; its funnel builder tells where the feature's images are served.
    /// </summary>
    public class BaseManager
    {
        /// <summary>
        /// The prefs flag set once the bundles are on the device.
        /// </summary>
        public const string PlayerPrefsAssetbundles = "AssetBundles.Downloaded";

        public IFunnelBuilder CurrentFunnelBuilder { get; set; }
    }

    public interface IFunnelBuilder
    {
        /// <summary>
        /// The servers of the images, separated by commas.
        /// </summary>
        string GetImageUrl();
    }

    public interface IBaseManagersContainer
    {
        Dictionary<string, BaseManager> FunnelBuilders { get; }
    }

    /// <summary>
    /// Tells whether the main bundle is on the device once the bundle downloads have ended.
    /// </summary>
    public class LoadMainBundleManager
    {
        public bool HasMainBundle { get; private set; }

        /// <summary>
        /// Every server failed: there is no main bundle.
        /// </summary>
        public void NoMoreFilesAtAll()
        {
            HasMainBundle = false;
            Debug.LogWarning("No bundle server gave the files");
        }

        public void CheckMainBundle()
        {
            HasMainBundle = File.Exists(AssetsPaths.Instance.GetMainPath());
        }
    }
}
