/*
 * Lists the states a single file download reports, and adds a Download property that says whether
 * one is running.
 */
namespace AssetBundleLoader.FileDownloader
{
    [Il2CppDummyDll.Token(Token = "0x20002FA")]
    public enum FileDownloadState
    {
        [Il2CppDummyDll.Token(Token = "0x4000E64")]None = 0,
        [Il2CppDummyDll.Token(Token = "0x4000E65")]DownloadStart = 1,
        [Il2CppDummyDll.Token(Token = "0x4000E66")]DownloadInProgress = 2,
        [Il2CppDummyDll.Token(Token = "0x4000E67")]DownloadDone = 3,
        [Il2CppDummyDll.Token(Token = "0x4000E68")]Error = 4,
        [Il2CppDummyDll.Token(Token = "0x4000E69")]Cancel = 5
    }

    public static class FileDownloadStateExtensions
    {
        /// <summary>
        /// A C# extension block: state.Download is true only for DownloadStart and
        /// DownloadInProgress; None, DownloadDone, Error and Cancel all give false.
        /// </summary>
        extension(FileDownloadState state)
        {
            /// <summary>
            /// The download has started and not ended.
            /// </summary>
            public bool Download => state == FileDownloadState.DownloadStart || state == FileDownloadState.DownloadInProgress;
        }
    }
}
