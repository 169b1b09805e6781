using Survival.Signals;

namespace Quests.Signals
{
    /// <summary>
    /// A quest (by name) has been woken up and waits for its start event.
    /// </summary>
    public class QuestAwake : Signal<string>
    {
    }
}
