namespace AssetBundleLoader.BundleDownloader
{
    /// <summary>
    /// The state of one download: whether it failed.
    /// </summary>
    public class DownloadContext
    {
        public bool IsFailed;
    }
}
