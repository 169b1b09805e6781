/*
 * Names the phases a progress display can be in. Idle is zero, the default; values 4 to 6 concern
 * updates and their download.
 */
namespace AssetBundleLoader.DownloadManager
{
    [Il2CppDummyDll.Token(Token = "0x2000300")]
    public enum ProgressState
    {
        [Il2CppDummyDll.Token(Token = "0x4000E8C")]Idle = 0,
        [Il2CppDummyDll.Token(Token = "0x4000E8D")]Downloading = 1,
        [Il2CppDummyDll.Token(Token = "0x4000E8E")]Extracting = 2,
        [Il2CppDummyDll.Token(Token = "0x4000E8F")]Loading = 3,
        NoUpdates = 4,
        DownloadingUpdates = 5,
        UpdateDownloaded = 6
    }
}
