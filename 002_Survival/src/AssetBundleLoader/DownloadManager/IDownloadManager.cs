/*
 * Declares the contract of a download manager and the stages it reports. A caller registers a
 * callback with Listen, starts work with Download, may stop it with CancelDownload, and reads
 * progress from Info, which may be null. The default CurrentState turns a null Info into None. The
 * default StartDownload always runs Download(true) and drops its key and progress arguments.
 * GlobalDownloadState numbers the stages of downloading, asset loading and archive extraction, and
 * further general stages from 18 on.
 */
namespace AssetBundleLoader.DownloadManager
{
    [Il2CppDummyDll.Token(Token = "0x20002FE")]
    public interface IDownloadManager
    {
        [Il2CppDummyDll.Token(Token = "0x170001C9")][JetBrains.Annotations.CanBeNull]
        ProgressInfo Info { [Il2CppDummyDll.Token(Token = "0x60012C2")]get; }

        [Il2CppDummyDll.Token(Token = "0x60012C3")]
        void Download(bool background);

        [Il2CppDummyDll.Token(Token = "0x60012C4")]
        void Listen(System.Action<GlobalDownloadState> globalProgressCallback);

        /// <summary>
        /// Stops the download under way; true when one was stopped.
        /// </summary>
        bool CancelDownload();

        /// <summary>
        /// With Info null, the ?. operator gives null and ?? turns it into None, so callers never
        /// see a null state.
        /// </summary>
        GlobalDownloadState CurrentState => Info?.State ?? GlobalDownloadState.None;

        /// <summary>
        /// A background download; the key and the progress shown meanwhile are the caller's.
        /// </summary>
        void StartDownload(string key, System.Func<float, float> progress) => Download(true);
    }

    /// <summary>
    /// The groups do not share one order: downloads have Done 3 then Error 4, but asset loading
    /// puts Error 8 before Done 9 and extraction puts Error 13 before Done 14, so compare exact
    /// values, not ranges.
    /// </summary>
    [Il2CppDummyDll.Token(Token = "0x20002FD")]
    public enum GlobalDownloadState
    {
        [Il2CppDummyDll.Token(Token = "0x4000E6F")]None = 0,
        [Il2CppDummyDll.Token(Token = "0x4000E70")]DownloadStart = 1,
        [Il2CppDummyDll.Token(Token = "0x4000E71")]DownloadInProgress = 2,
        [Il2CppDummyDll.Token(Token = "0x4000E72")]DownloadDone = 3,
        [Il2CppDummyDll.Token(Token = "0x4000E73")]DownloadError = 4,
        [Il2CppDummyDll.Token(Token = "0x4000E74")]DownloadCancel = 5,
        [Il2CppDummyDll.Token(Token = "0x4000E75")]AssetsLoadStart = 6,
        [Il2CppDummyDll.Token(Token = "0x4000E76")]AssetsLoadInProgress = 7,
        [Il2CppDummyDll.Token(Token = "0x4000E77")]AssetsLoadError = 8,
        [Il2CppDummyDll.Token(Token = "0x4000E78")]AssetsLoadDone = 9,
        [Il2CppDummyDll.Token(Token = "0x4000E79")]AssetsLoadCancel = 10,
        [Il2CppDummyDll.Token(Token = "0x4000E7A")]ArchiveExtractStart = 11,
        [Il2CppDummyDll.Token(Token = "0x4000E7B")]ArchiveExtractInProgress = 12,
        [Il2CppDummyDll.Token(Token = "0x4000E7C")]ArchiveExtractError = 13,
        [Il2CppDummyDll.Token(Token = "0x4000E7D")]ArchiveExtractDone = 14,
        [Il2CppDummyDll.Token(Token = "0x4000E7E")]ArchiveExtractCancel = 15,
        [Il2CppDummyDll.Token(Token = "0x4000E7F")]Cancel = 16,
        [Il2CppDummyDll.Token(Token = "0x4000E80")]Done = 17,
        InWork = 18,
        CHECKING_SIZE = 19,
        ReceivingInfo = 20,
        Info = 21,
        ComputingLocalFiles = 22,
        GetCashData = 23,
        Downloading = 24,
        EquationIndex = 25,
        ComputingBundlesInformation = 26,
        Finishing = 27,
        AllDoneWithError = 28,
        AllDone = 29,
        ArchiveDownloading = 30,
        ArchiveExtracting = 31
    }
}
