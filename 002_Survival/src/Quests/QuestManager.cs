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
    }
}
