using DefaultNamespace.ModernQuestsSystem.Data;
using Survival.Signals;

namespace DefaultNamespace.ModernQuestsSystem.Signals
{
    /// <summary>
    /// A quest has started.
    /// </summary>
    public class ModernQuestStart : Signal<FullInfoQuest>
    {
    }
}
