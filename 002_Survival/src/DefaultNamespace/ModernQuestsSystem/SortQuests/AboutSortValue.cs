/*
 * Serializable pair of a quest type and its integer sort priority.
 */
using System;
using DefaultNamespace.ModernQuestsSystem.Data;

namespace DefaultNamespace.ModernQuestsSystem.SortQuests
{
    [Serializable]
    public class AboutSortValue
    {
        public ModernQuestType Type;
        public int Priority;
    }
}
