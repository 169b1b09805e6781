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
    }
}
