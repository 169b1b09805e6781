using System;
using UnityEngine;

namespace AssetBundleLoader.AssetLoader
{
    /// <summary>
    /// CurrentLoaded divided by TotalLoad gives the progress, for example 3 of 4 assets is 75
    /// percent. A TotalLoad of zero must be checked before dividing.
    /// </summary>
    public interface IAssetLoader
    {
        /// <summary>
        /// Get the number of loaded elements
        /// </summary>
        int CurrentLoaded { get; }

        /// <summary>
        /// Get the number of total elements to load
        /// </summary>
        int TotalLoad { get; }

        /// <summary>
        /// Assign callback for progress status.
        /// </summary>
        /// <param name="extractResourcesProgressCallback">Callback to be assigned</param>
        void Listen(System.Action<AssetLoadState> extractResourcesProgressCallback);

        /// <summary>
        /// Load assets
        /// </summary>
        /// <param name="assetPaths">List of assets path to load.</param>
        void LoadAssets(String[] assetPaths);

        /// <summary>
        /// Load asset
        /// </summary>
        /// <param name="assetPath">Path of asset to load.</param>
        void LoadAsset(string assetPath);
    }
}
