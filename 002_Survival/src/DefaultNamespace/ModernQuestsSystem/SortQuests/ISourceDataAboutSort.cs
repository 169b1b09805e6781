/*
 * Returns the list of type-and-priority sort entries stored for a given quest kind.
 */
using System.Collections.Generic;
using DefaultNamespace.ModernQuestsSystem.Data;

namespace DefaultNamespace.ModernQuestsSystem.SortQuests
{
    public interface ISourceDataAboutSort
    {
        List<AboutSortValue> GetData(ModernQuestKind kind);
    }
}
