namespace AssetBundleLoader.DownloadManager
{
    /// <summary>
    /// The progress of the global download: its state and how much is done, from 0 to 1.
    /// </summary>
    public class ProgressInfo
    {
        public GlobalDownloadState State;
        public float Value;

        public string PercentText()
        {
            return (int)(Value * 100f) + "%";
        }
    }
}
