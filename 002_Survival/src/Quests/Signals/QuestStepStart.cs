using Survival.Signals;

namespace Quests.Signals
{
    /// <summary>
    /// One step of a quest (by name) has started.
    /// </summary>
    public class QuestStepStart : Signal<string>
    {
    }
}
