namespace Quests
{
    /// <summary>
    /// Flags of the quests' progress: whether the island drop quest has started.
    /// </summary>
    public class QuestFields
    {
        public static QuestFields Instance { get; } = new QuestFields();

        public bool IslandDropStarted;
    }
}
