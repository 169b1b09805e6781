using AssetBundleLoader.DownloadManager;

namespace AssetBundleLoader.ProgressView
{
    /// <summary>
    /// Implemented by views that redraw when progress changes.
    /// </summary>
    [Il2CppDummyDll.Token(Token = "0x20002DD")]
    public interface IProgressView
    {
        [Il2CppDummyDll.Token(Token = "0x60011CD")]
        void RefreshProgress(ProgressInfo info);

        /// <summary>
        /// Shows that a download runs; a view with nothing to show does nothing.
        /// </summary>
        void ShowProgressAnim()
        {
        }

        void HideProgressAnim()
        {
        }
    }

    /// <summary>
    /// Simple is 0 and is the default.
    /// </summary>
    [Il2CppDummyDll.Token(Token = "0x20002DE")]
    public enum ProgressType
    {
        [Il2CppDummyDll.Token(Token = "0x4000DBD")]Simple = 0,
        [Il2CppDummyDll.Token(Token = "0x4000DBE")]Full = 1,
    }
}
