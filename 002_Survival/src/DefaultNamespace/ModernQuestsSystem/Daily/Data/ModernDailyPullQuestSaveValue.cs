/*
 * Serializable save holding the full quest records now available in the daily pool.
 */
using System;
using System.Collections.Generic;
using DefaultNamespace.ModernQuestsSystem.Data;


namespace DefaultNamespace.ModernQuestsSystem.Daily.Data
{
    [Serializable]
    public class ModernDailyPullQuestSaveValue
    {
        public List<ModernQuest> AvailableQuests;
    }
}
