using Survival.Signals;

namespace Quests.Signals
{
    /// <summary>
    /// A quest (by name) has started.
    /// </summary>
    public class QuestStart : Signal<string>
    {
    }
}
