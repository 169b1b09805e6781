/*
 * Serializable sort table that pairs one quest kind with its list of per-type priority entries.
 */
using System;
using System.Collections.Generic;
using DefaultNamespace.ModernQuestsSystem.Data;

namespace DefaultNamespace.ModernQuestsSystem.SortQuests
{
    [Serializable]
    public class AboutSortData
    {
        public ModernQuestKind QuestKind;
        public List<AboutSortValue> SortData;
    }
}
