/*
 * Saved daily quest state: the uids of the current quests, a day number and a wait end time.
 */
using System;
using System.Collections.Generic;


namespace DefaultNamespace.ModernQuestsSystem.Daily.Data
{
    [Serializable]
    public class ModernDailyQuestSaveValue
    {
        public List<string> CurrentQuests;
        public int Day;
        public long EndWaitTime;
    }
}
