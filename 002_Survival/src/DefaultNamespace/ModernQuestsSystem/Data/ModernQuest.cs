/*
 * Serializable quest definition: its kind, reward kind and type, start event, day and week
 * indexes, start and end conditions, rewards, text and analytics keys, and lists of free buildings
 * and resources. Tag, Quantity and Tasks derive the values a quest row shows from these fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;


namespace DefaultNamespace.ModernQuestsSystem.Data
{
    [Serializable]
    public class ModernQuest
    {
        public string Uid;
        public ModernQuestKind Kind;
        public ModernQuestKindByReward KindByReward;
        public ModernQuestType Type;
        public string StartEvent;
        public int DayIndex;
        public int WeekIndex;
        public int TotalCount;
        public List<Condition> StartConditions;
        public List<Condition> EndСonditions;
        public List<Reward> Rewards;
        public string Icon;
        public string LocalizationName;
        public string LocalizationDescr;
        public string AnalyticsKey;
        public List<string> FreeBuildings;
        public List<global::Survival.Controllers.ItemForAdd> FreeResources;

        /// <summary>
        /// As a quest's row shows it: its kind, the count its end conditions need and its task.
        /// </summary>
        public string Tag => Kind.ToString();
        /// <summary>
        /// Adds up RequiredValue over the end conditions. With conditions needing 3 and 5 it gives
        /// 8, and a null list gives 0.
        /// </summary>
        public int Quantity => EndСonditions?.Sum(c => c.RequiredValue) ?? 0;
        public string Tasks => LocalizationDescr;
    }

    public enum ModernQuestKind
    {
        Tutorial,
        Normal,
        Daily,
        Achievement,
        Diary,
        BONUS,
        MAIN_DAILIES
    }
}
