using AssetBundleLoader.AssetLoader;

namespace AssetBundleLoader.BundleDownloader
{
    /// <summary>
    /// What one bundle download needs: where the bundle is, its checksum, the loader its assets go
    /// through, the folder of its bundle set, and the context the result is written to.
    /// </summary>
    public class BundleDownloaderContext
    {
        public string BundleURL;
        public string BundleMD5;
        public IAssetLoader BundleAssetLoader;
        public string BundlesFolderName;
        public DownloadContext Context;
    }
}
