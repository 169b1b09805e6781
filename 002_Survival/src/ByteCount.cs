/// <summary>
/// The bytes the game has downloaded, by source.
/// </summary>
public static class ByteCount
{
    public static class ByteCounter
    {
        public static long ManagerDataDownload;
        public static long MobileMonitoringDataDownload;
        public static long FirstStepDataDownload;
        public static long FirstStepMMDataDownload;
        public static bool HasStartedGameAlready;
    }
}
