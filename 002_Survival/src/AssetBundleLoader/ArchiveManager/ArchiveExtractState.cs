using UnityEngine;

namespace AssetBundleLoader.ArchiveManager
{
    /// <summary>
    /// Archive extraction state.
    /// </summary>
	public enum ArchiveExtractState
    {
        /// <summary>
        /// None is zero, so an unset field of this type reads None.
        /// </summary>
        None,
        ExtractStart,
        ExtractInProgress,
        ExtractDone,
        Error,
        Cancel
    }
}
