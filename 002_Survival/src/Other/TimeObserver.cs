namespace Other
{
    /// <summary>
    /// The names under which the world's clock is shared.
    /// </summary>
    public static class TimeObserver
    {
        /// <summary>
        /// The time in the world, in days (its fraction is the time of day).
        /// </summary>
        public const string TimeInWorld = "TimeInWorld";

        /// <summary>
        /// The time the player has played, in seconds.
        /// </summary>
        public const string TotalPlayerTime = "TotalPlayerTime";
    }
}
