namespace Statistics.Signals
{
    /// <summary>
    /// Uids of the statistics buttons count.
    /// </summary>
    public static class BaseStatisticsUid
    {
        public const string GoToHomeButtonClick = "go_to_home";
    }
}
