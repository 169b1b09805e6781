namespace _01._Naval_Battle._02._Scripts.Configs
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
    }
}
