namespace DefaultNamespace.Core
{
    /// <summary>
    /// What the servers set for this run: the bundle servers' addresses (a setting, pointed at the
    /// content server of this machine), the verification code and where the downloaded bundles are.
    /// </summary>
    public static class ServerParamsContainer
    {
        public static string DownloadImagesUrl { get; set; } = AssetBundleLoader.ServerAddresses.GoToServer;

        public static string VerificationCode { get; set; } = "";

        /// <summary>
        /// Set once the first download has ended.
        /// </summary>
        public static bool IsExperimentalFirstStepLoadFinished { get; private set; }

        public static string ExperimentalPath { get; private set; }

        public static void DoneSyncDownloading() => IsExperimentalFirstStepLoadFinished = true;

        public static void SetExperimentalPath(string path) => ExperimentalPath = path;

        /// <summary>
        /// The next server is asked first from now on: the first address goes to the end.
        /// </summary>
        public static void NextServer()
        {
            var servers = DownloadImagesUrl.Split(',');
            DownloadImagesUrl = string.Join(",", servers, 1, servers.Length - 1) + (servers.Length > 1 ? "," : "") + servers[0];
        }
    }
}
