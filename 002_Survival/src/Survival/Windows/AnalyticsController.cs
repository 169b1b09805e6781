namespace Survival.Windows
{
    /// <summary>
    /// Names of the game's analytics events.
    /// </summary>
    public static class AnalyticsController
    {
        public static class Event
        {
            public const string ClosedIsland = "closed_island";
        }
    }
}
