using Survival.Signals;

namespace Quests.Signals
{
    /// <summary>
    /// The quests of these uids go back to their start.
    /// </summary>
    public class QuestResetStates : Signal<string[]>
    {
    }
}
