using DefaultNamespace.ModernQuestsSystem.Data;
using Survival.Signals;

namespace DefaultNamespace.ModernQuestsSystem.Signals
{
    /// <summary>
    /// A quest's end conditions are met.
    /// </summary>
    public class ModernQuestComplete : Signal<FullInfoQuest>
    {
    }
}
