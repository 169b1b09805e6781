/*
 * Lists the stages of extracting an archive. It also adds a State property to each stage, which
 * gives the matching archive stage of the global download state.
 */
using UnityEngine;

namespace AssetBundleLoader.ArchiveManager
{
    /// <summary>
    /// Archive extraction state.
    /// </summary>
	public enum ArchiveExtractState
    {
        /// <summary>
        /// None is not listed in the switch below, so it maps to GlobalDownloadState.None.
        /// </summary>
        None,
        ExtractStart,
        ExtractInProgress,
        ExtractDone,
        Error,
        Cancel
    }
}

namespace AssetBundleLoader
{
    using ArchiveManager;
    using DownloadManager;

    public static class ArchiveExtractStateExtensions
    {
        /// <summary>
        /// This C# extension block lets callers write state.State on any ArchiveExtractState value.
        /// For example, ArchiveExtractState.Error.State yields
        /// GlobalDownloadState.ArchiveExtractError. Any value with no arm of its own, such as None
        /// or an undefined cast number, falls to the default arm and yields
        /// GlobalDownloadState.None.
        /// </summary>
        extension(ArchiveExtractState state)
        {
            /// <summary>
            /// The same stage as the global download's archive-extract state.
            /// </summary>
            public GlobalDownloadState State => state switch
            {
                ArchiveExtractState.ExtractStart => GlobalDownloadState.ArchiveExtractStart,
                ArchiveExtractState.ExtractInProgress => GlobalDownloadState.ArchiveExtractInProgress,
                ArchiveExtractState.ExtractDone => GlobalDownloadState.ArchiveExtractDone,
                ArchiveExtractState.Error => GlobalDownloadState.ArchiveExtractError,
                ArchiveExtractState.Cancel => GlobalDownloadState.ArchiveExtractCancel,
                _ => GlobalDownloadState.None
            };
        }
    }
}
