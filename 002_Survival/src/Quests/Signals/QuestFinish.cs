using Survival.Signals;

namespace Quests.Signals
{
    /// <summary>
    /// A quest's (by name) last step is finished.
    /// </summary>
    public class QuestFinish : Signal<string>
    {
    }
}
