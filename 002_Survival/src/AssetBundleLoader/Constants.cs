using System.IO;

namespace AssetBundleLoader
{
    public class Constants
    {
        public const string JsonFileName = "Data.json";
        public const string ArchiveDataFileName = "Data";
        public const string ArchiveFileName = "AssetBundles.zip";

        /// <summary>
        /// The bundle folder is nested inside the download folder, not the extract folder.
        /// </summary>
        public static string AssetBundlesPath => Path.Combine(PathToDownload, Vector.Constants.AssetBundle.Path);

        /// <summary>
        /// Built by string concatenation with a trailing slash, so ServerUrlFull can append the
        /// file name.
        /// </summary>
        private static string ServerUrl => ServerAddresses.GoToServer + "AssetBundles/" + Platform + "/";

        public static string PathToDownload => IDirectoryService.Instance.AssetBundles_PathToDownload;

        public static string PathToExtract => IDirectoryService.Instance.AssetBundles_PathToExtract;

        public static string Platform => GameBuildConfig.Instance.Platform;

        /// <summary>
        /// Joins the file name twice, so "AssetBundles.zip" resolves to
        /// &lt;download&gt;/AssetBundles.zip/AssetBundles.zip.
        /// </summary>
        public static string LocalPathFull(string fileName) =>
            Path.Combine(PathToDownloadFull(fileName), fileName);

        public static string ServerUrlFull(string fileName) =>
            Path.Combine(ServerUrl, fileName);

        public static string PathToDownloadFull(string fileName) =>
            Path.Combine(PathToDownload, fileName);

        public static string PathToExtractFull(string fileName) =>
             Path.Combine(PathToExtract, fileName);

        /// <summary>
        /// The bundle download's analytics event and its parameters.
        /// </summary>
        public const string Loading = "loading";
        public const string Progress = "progress";
        public const string MbSpent = "mb_spent";
        public const string ManagerMb = "manager_mb";
        public const string DspMb = "dsp_mb";

        /// <summary>
        /// The parts of a bundle's address after the server's: the platform's folder, then the
        /// project kind's folder.
        /// </summary>
        public const string AndroidPath = "Android/";
        public const string IOSPath = "iOS/";
        public const string CasualRealisticPath = "CasualRealistic/";
        public const string OthersPath = "Others/";

        /// <summary>
        /// The older downloaders' places: the manifest bundle (named as the bundles' folder), the
        /// server's bundles, the device's bundles and their cache, the bundles the build carries.
        /// </summary>
        public const bool USE_REMOTE_SERVER_URL = true;
        public const string MANIFEST_BUNDLE_NAME = Vector.Constants.AssetBundle.Path;

        public static string BASE_ASSET_BUNDLE_URL => ServerUrl;

        public static string GetManifestUrl(bool remote) =>
            remote ? ServerUrlFull(MANIFEST_BUNDLE_NAME) : new System.Uri(GetLocalAssetBundlePath() + MANIFEST_BUNDLE_NAME).AbsoluteUri;

        public static string GetLocalAssetBundlePath() => AssetBundlesPath + "/";

        public static string GetCachedAssetBundlePath() => Path.Combine(PathToDownload, "Cache") + "/";

        public static string GetRemoteAssetBundlePath() =>
            Path.Combine(UnityEngine.Application.streamingAssetsPath, Vector.Constants.AssetBundle.Path) + "/";

        /// <summary>
        /// The versions of the bundles on the device.
        /// </summary>
        public static Old.LocalBundleVersions GetPlas() => Old.LocalBundleVersions.Instance;
    }
}
