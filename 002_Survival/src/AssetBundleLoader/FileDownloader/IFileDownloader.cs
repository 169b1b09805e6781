/*
 * Contract for downloading one file from a url to a local path: Listen with a non-null callback,
 * start with StartDownloadFile, stop with StopDownload, and read GetCurrentDownloaded.
 */
namespace AssetBundleLoader.FileDownloader
{
    [Il2CppDummyDll.Token(Token = "0x20002FB")]
    public interface IFileDownloader
    {
        [Il2CppDummyDll.Token(Token = "0x170001C6")]
        int GetCurrentDownloaded { [Il2CppDummyDll.Token(Token = "0x60012B4")]get; }

        [Il2CppDummyDll.Token(Token = "0x60012B5")]
        void StartDownloadFile(string url, string path);

        [Il2CppDummyDll.Token(Token = "0x60012B6")]
        void StopDownload();

        [Il2CppDummyDll.Token(Token = "0x60012B7")]
        void Listen([JetBrains.Annotations.NotNull] System.Action<FileDownloadState> downloadProgressCallback);
    }
}
