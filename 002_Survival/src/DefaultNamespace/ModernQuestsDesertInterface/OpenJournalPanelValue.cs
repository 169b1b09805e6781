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

        /// <summary>
        /// The journal opened from the HUD, and whether its map tab is offered.
        /// </summary>
        public bool FromHud;
        public EnableMapTabValue EnableMapTab;

        public OpenJournalPanelValue(bool fromHud = false, EnableMapTabValue enableMapTab = EnableMapTabValue.CalculateFromContext)
        {
            FromHud = fromHud;
            EnableMapTab = enableMapTab;
        }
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

    /// <summary>
    /// Whether the journal shows its map tab: as the game stands, or always on or off.
    /// </summary>
    public enum EnableMapTabValue
    {
        CalculateFromContext,
        Enable,
        Disable
    }
}
