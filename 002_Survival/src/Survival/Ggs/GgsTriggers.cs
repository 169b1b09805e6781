namespace Survival.Ggs
{
    /// <summary>
    /// The game's remote triggers. No remote settings are fetched here: a trigger is off until the
    /// game (or a test) turns it on.
    /// </summary>
    public static class GgsTriggers
    {
        public static bool VideoOnLoadingLevel;

        public static bool IsVideoOnLoadingLevelActive() => VideoOnLoadingLevel;
    }
}
