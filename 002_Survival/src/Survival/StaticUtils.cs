namespace Survival
{
    /// <summary>
    /// The phone's share sheet for the last screenshot: a plain stand-in here (no device to share
    /// with), counting the shares asked for.
    /// </summary>
    public static class StaticUtils
    {
        public static int Shares { get; private set; }

        public static void ShareScreenshot() => Shares++;
    }
}
