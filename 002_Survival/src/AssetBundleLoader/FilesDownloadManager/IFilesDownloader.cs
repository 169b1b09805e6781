using System;
using System.Threading.Tasks;
using AssetBundleLoader.DownloadManager;
using AssetBundleLoader.FileDownloader;
using AssetBundleLoader.Old;

namespace AssetBundleLoader.FilesDownloadManager
{
    /// <summary>
    /// Downloads one or more files to a path and reports progress through FileDownloadState
    /// callbacks.
    /// </summary>
    [Il2CppDummyDll.Token(Token = "0x20002F7")]
    public interface IFilesDownloader
    {
        /// <summary>
        /// Together with GetCurrentDownloaded this gives a progress ratio, for example 250 of 1000
        /// is 25 percent. Both are int.
        /// </summary>
        [Il2CppDummyDll.Token(Token = "0x170001BD")]
        int GetTotalDownload { [Il2CppDummyDll.Token(Token = "0x6001294")]get; }

        [Il2CppDummyDll.Token(Token = "0x170001BE")]
        int GetCurrentDownloaded { [Il2CppDummyDll.Token(Token = "0x6001295")]get; }

        /// <summary>
        /// The array overload takes several urls and one shared destination path.
        /// </summary>
        [Il2CppDummyDll.Token(Token = "0x6001296")]
        void StartDownload(string[] urls, string path);

        [Il2CppDummyDll.Token(Token = "0x6001297")]
        void StartDownload(string url, string path);

        [Il2CppDummyDll.Token(Token = "0x6001298")]
        void StopDownload();

        [Il2CppDummyDll.Token(Token = "0x6001299")]
        void Listen(Action<FileDownloadState> downloadCallback);

        /// <summary>
        /// Lets callers check whether a download is running before starting another or stopping
        /// one.
        /// </summary>
        [Il2CppDummyDll.Token(Token = "0x170001BF")]
        bool IsDownloading { [Il2CppDummyDll.Token(Token = "0x600129A")]get; }

        /// <summary>
        /// The progress of the files' download, from 0 to 1.
        /// </summary>
        ProgressInfo Info { get; }

        /// <summary>
        /// Reads the pack's file list (name, version, size) downloaded from the server; false when
        /// there is none to read.
        /// </summary>
        Task<(BundleJsonList, bool)> LoadPackInfoFromServer(int id);

        /// <summary>
        /// The pack's files already kept at their version; the others are to download.
        /// </summary>
        Task<(string[], bool)> GetCashedFilesAsync();

        /// <summary>
        /// Whether the device has room for the files to download.
        /// </summary>
        Task<bool> CheckSizeOfArchive();

        /// <summary>
        /// Downloads the files to download; ends when the last has come or one failed.
        /// </summary>
        Task DownloadFilesAsync();

        /// <summary>
        /// Keeps each downloaded file's version; false while a download runs.
        /// </summary>
        bool GetInfoFromPairs();

        /// <summary>
        /// The asset bundle files kept on the device.
        /// </summary>
        string[] CachedBundlesManager { get; }
    }
}
