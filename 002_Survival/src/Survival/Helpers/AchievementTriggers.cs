namespace Survival.Helpers
{
    /// <summary>
    /// The groups achievement triggers are kept under.
    /// </summary>
    public static class AchievementTriggers
    {
        public const string MapGroup = "achievements.map";
    }
}
