using System.Collections.Generic;
using State.Entities;

namespace State
{
    /// <summary>
    /// The islands' states by uid (the quests each keeps), made the first time an island is asked for.
    /// </summary>
    public static class AllIsland
    {
        private static readonly Dictionary<string, IslandState> _islands = new Dictionary<string, IslandState>();

        public static IslandState GetIslandByUid(string uid) =>
            _islands.TryGetValue(uid, out var island) ? island : _islands[uid] = new IslandState();
    }

    public class IslandState
    {
        public IslandQuests IslandData = new IslandQuests();
    }

    public class IslandQuests
    {
        public List<IslandQuest> Quests = new List<IslandQuest>();

        /// <summary>The island's quest of that type, added the first time it is asked for.</summary>
        public IslandQuest GetQuestByType(QuestType type)
        {
            var quest = Quests.Find(q => q.Type == type);
            if (quest == null)
                Quests.Add(quest = new IslandQuest { Type = type });
            return quest;
        }
    }

    public class IslandQuest
    {
        public QuestType Type;
        public bool IsCompleted;
        public bool IsClaimed;
    }
}

namespace State.Entities
{
    public enum QuestType
    {
        IslandPopup
    }
}
