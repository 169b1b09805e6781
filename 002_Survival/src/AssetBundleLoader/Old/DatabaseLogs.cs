using UnityEngine;

namespace AssetBundleLoader.Old
{
    /// <summary>
    /// The bundle loader's log: its lines go to the game's log, a realm's with its name.
    /// </summary>
    public static class DatabaseLogs
    {
        public static void Log(string message) => Debug.Log(message);

        public static void LogRealm(string realm) => Debug.Log("[" + realm + "]");

        public static void LogErrorRealm(string realm, string tag, string message) =>
            Debug.LogError("[" + realm + "] " + tag + ": " + message);
    }

    /// <summary>
    /// The analytics record of a splash download: the platform and the event's hash.
    /// </summary>
    public class LogSplashScreenDownload
    {
        public string Platform;
        public string EventHash;

        public override string ToString() => "splash_download:" + Platform + ":" + EventHash;
    }

    /// <summary>
    /// The folder bundles are kept in and the free space of its disk.
    /// </summary>
    public static class DataPath
    {
        public static string Path => Application.persistentDataPath;
    }

    public static class DiskSpace
    {
        public static long Free { get; private set; }

        /// <summary>
        /// Reads the free space of the path's disk; bigger tells it doesn't fit an int.
        /// </summary>
        public static void Report(string path, ref bool bigger)
        {
            Free = new System.IO.DriveInfo(System.IO.Path.GetPathRoot(System.IO.Path.GetFullPath(path))).AvailableFreeSpace;
            bigger = Free > int.MaxValue;
        }
    }

    /// <summary>
    /// The app's own version and the size of its bundles, as the progress shows them.
    /// </summary>
    public static class ApkData
    {
        public static string BundleVersion => Application.version;

        public static string AppSize => Survival.Global.SizeFormatter.GetKB(System.Linq.Enumerable.Sum(BundleData.Bundles, x => x.Size) * 1048576);
    }

    public enum BundleType { ResAssetBundles }
}
