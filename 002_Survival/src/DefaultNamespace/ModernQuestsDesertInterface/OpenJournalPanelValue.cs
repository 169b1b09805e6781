using System;


namespace DefaultNamespace.ModernQuestsDesertInterface
{
    /// <summary>
    /// Tab defaults to Empty, meaning no particular tab was requested.
    /// </summary>
    public class OpenJournalPanelValue
    {
        public Action OnClose;
        public TabNames Tab = TabNames.Empty;
        public string Value;
    }

    /// <summary>
    /// Explicit values are set because tabs are selected by index; Empty is -1 so it matches no
    /// tab.
    /// </summary>
    public enum TabNames
    {
        Empty=-1,
        MainQuests=0,
        DailyQuests=1,
        Diary=2,
        Rewards=3,
        Achievements=4,
        FirstTab=MainQuests,
        QuestTab=MainQuests,
        QuestStoryTab=Diary
    }
}
