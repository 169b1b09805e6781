using System;
using System.Collections.Generic;

namespace DefaultNamespace.ModernQuestsSystem.Daily.DataSource
{
    /// <summary>
    /// The daily quests of one day of the settings.
    /// </summary>
    [Serializable]
    public class DailyQuestData
    {
        public int Day;
        public List<string> Quests;
    }
}
