namespace Quests
{
    /// <summary>
    /// The level's statistic: quests started by it start at one value of it.
    /// </summary>
    public static class LevelGenerator
    {
        public static class PropertyConsts
        {
            public const string LEVEL_CONST = "level";
        }
    }
}
