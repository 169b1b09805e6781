using DefaultNamespace.ModernQuestsSystem.Data;
using Survival.Signals;

namespace DefaultNamespace.ModernQuestsSystem.Signals
{
    /// <summary>
    /// A quest's prize is to be handed out.
    /// </summary>
    public class ModernQuestGivePrize : Signal<FullInfoQuest>
    {
    }
}
