using Survival.Signals;

namespace DefaultNamespace.ModernQuestsSystem.Signals
{
    /// <summary>
    /// The tutorial is done (or not).
    /// </summary>
    public class TutorialDone : Signal<bool>
    {
    }
}
