namespace Quests
{
    /// <summary>
    /// The kinds of station statistics a quest hears (QuestStationsHelper sends them).
    /// </summary>
    public enum StatType
    {
        OPEN_STATION,
        COOK,
        RECIPE_STARTED,
        RECIPE_COMPLETED,
        GET_READY
    }
}
