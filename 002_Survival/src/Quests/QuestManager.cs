namespace Quests
{
    public class QuestManager
    {
        /// <summary>
        /// The quests of the game by name.
        /// </summary>
        public readonly QuestList Quests = new QuestList();

        public class QuestList : System.Collections.Generic.List<QuestEntry>
        {
            public bool Contains(string name) => Exists(x => x.Uid == name);

            public QuestEntry GetQuestByName(string name) => Find(x => x.Uid == name);
        }

        /// <summary>
        /// The station statistics sent so far, by kind, in the order sent.
        /// </summary>
        public readonly System.Collections.Generic.Dictionary<StatType, System.Collections.Generic.List<string>> Stats = new System.Collections.Generic.Dictionary<StatType, System.Collections.Generic.List<string>>();

        public void SendStat(StatType type, string value)
        {
            if (!Stats.ContainsKey(type))
                Stats[type] = new System.Collections.Generic.List<string>();
            Stats[type].Add(value);
        }

        public void ClearStatsByType(StatType type) => Stats.Remove(type);
    }
}
