namespace Survival.Models.Server.Quests
{
    /// <summary>
    /// The currency a quest's value reward pays in.
    /// </summary>
    public enum QuestValueRewardType
    {
        Dublons,
        Tickets,
        Experience,
        Rubles
    }
}
