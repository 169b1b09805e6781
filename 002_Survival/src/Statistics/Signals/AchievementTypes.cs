namespace Statistics.Signals
{
    /// <summary>
    /// The achievements' statistics the splash counts at sign-in.
    /// </summary>
    public enum AchievementTypes
    {
        PlayTime,
        Level
    }
}
