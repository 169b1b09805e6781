using UnityEngine;

namespace AssetBundleLoader.AssetLoader
{
    /// <summary>
    /// Asset loader state.
    /// </summary>
    public enum AssetLoadState
    {
        /// <summary>
        /// None is zero, so an unset field of this type reads None.
        /// </summary>
        None,
        LoadStart,
        LoadInProgress,
        LoadDone,
        Error,
        Cancel
    }
}
