/*
 * Serializable save record for one quest, pairing its uid and state with day, week and total
 * counters, its start and end condition lists, and two reward flags.
 */
using System;
using System.Collections.Generic;

namespace DefaultNamespace.ModernQuestsSystem.Data
{
    [Serializable]
    public class ModernQuestSaveValue
    {
        public string Uid;
        public int DayIndex;
        public int WeekIndex;
        public int TotalCount;
        public ModernQuestState ModernQuestState;
        public List<Condition> StartConditions;
        public List<Condition> EndСonditions;
        public bool IsDoubled;
        public bool IsTookReward;
    }
}
