using Zenject;

namespace AssetBundleLoader
{
    /// <summary>
    /// The index a file downloader is made for (only named by the installer's factory).
    /// </summary>
    public class IndexForBundleDownloader
    {
    }

    public class AssetsFromDownloadBundlesLoaderFactory : PlaceholderFactory<OneArchiveProxyManager, string>
    {
    }

    public class DownloadUpdatePerformer
    {
    }

    public class DownloadUpdateChecker
    {
    }

    public class DownloadBlocker
    {
    }

    public class DownloadEventsReceiver
    {
    }

    /// <summary>
    /// The Resources paths of the download's assets.
    /// </summary>
    public static class AssetBundles_Source
    {
        public const string TextsForProgress = "AssetBundles/TextsForProgress";
    }

    /// <summary>
    /// Keys of the flags the data service keeps for the downloads.
    /// </summary>
    public enum StorageBoolKeys
    {
        DownloadUpdate
    }

    /// <summary>
    /// Tells when the downloaded bundles' manifest has been received, and whether the tutorial is
    /// done by then.
    /// </summary>
    public static class AssetsLoaderManager
    {
        public static event System.Action<bool> OnCompleteReceiveManifest;
    }
}

namespace AssetBundleLoader.FileDownloader
{
    public class FileDownloaderFactory : PlaceholderFactory<IndexForBundleDownloader>
    {
    }
}

namespace AssetBundleLoader.ManifestGetter
{
    public class ManifestFromFileFactory : PlaceholderFactory<string>
    {
    }
}

namespace AssetBundleLoader.SizeGetter
{
    public class ArchiveSizeGetter : ServerFileSizeGetter
    {
    }

    public class SingleFileSizeGetter : ServerFileSizeGetter
    {
    }

    public class ZipSizeGetter : ServerFileSizeGetter
    {
    }
}

namespace LoadLevelManager.Signals
{
    public class LoadLevelSignal
    {
    }

    public class AssetsLoadingProgress
    {
    }
}
