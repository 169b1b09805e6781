using Survival.Signals;

namespace Quests.Signals
{
    /// <summary>
    /// A quest (by name) changed its progress.
    /// </summary>
    public class QuestChange : Signal<string>
    {
    }
}
