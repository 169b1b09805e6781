using System;
using System.Collections.Generic;
using DefaultNamespace.ModernQuestsSystem.Data;


namespace DefaultNamespace.ModernQuestsSystem.Daily.DataSource
{
    /// <summary>
    /// RenewWaitHours sets the wait between renewals; LevelForInit is the player level needed.
    /// </summary>
    [Serializable]
    public class ModernDailyQuestData
    {
        public List<ModernQuestType> Types;
        public int RenewWaitHours;
        public int LevelForInit;

        /// <summary>
        /// The day of the set and the quests run on it.
        /// </summary>
        public List<string> LastRunQuests;
        public int Day;
    }
}
