using System.Collections.Generic;
using DefaultNamespace.ModernQuestsSystem.Data;
using Survival.Signals;

namespace DefaultNamespace.ModernQuestsSystem.Signals
{
    /// <summary>
    /// Shows the prize message of a quest: its icon, its rewards and whether they were doubled.
    /// </summary>
    public class ScreenMessage : Signal<string, List<Reward>, bool>
    {
    }
}
