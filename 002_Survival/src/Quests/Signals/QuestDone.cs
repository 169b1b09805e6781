using Survival.Signals;

namespace Quests.Signals
{
    /// <summary>
    /// A quest (by uid) is done and its reward taken.
    /// </summary>
    public class QuestDone : Signal<string>
    {
    }
}
