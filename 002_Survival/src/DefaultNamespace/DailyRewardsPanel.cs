namespace DefaultNamespace
{
    /// <summary>
    /// The daily rewards' panel, as the quests window finds it.
    /// </summary>
    public static class DailyRewardsPanel
    {
        public const string UID = "DailyRewardsPanel";
    }
}
