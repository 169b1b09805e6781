using System.Collections.Generic;
using DefaultNamespace.ModernQuestsSystem.Data;
using Survival.Signals;

namespace DefaultNamespace.ModernQuestsSystem.Signals
{
    /// <summary>
    /// The quest list changed; carries every quest, sorted for display.
    /// </summary>
    public class ModernQuestsChange : Signal<List<FullInfoQuest>>
    {
    }
}
