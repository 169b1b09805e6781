using System;
using Survival.Signals;

namespace DefaultNamespace.ModernQuestsSystem.Signals
{
    /// <summary>
    /// The tutorial is done (or not).
    /// </summary>
    public class TutorialDone : Signal<bool>
    {
        /// <summary>
        /// The tutorial's state for the whole game.
        /// </summary>
        public TutorialDone GlobalState => this;

        /// <summary>
        /// Hands the state to the listener at once; it keeps listening when keep is set.
        /// </summary>
        public void Listen(bool keep, Action<bool> listener)
        {
            listener(Value);
            if (keep)
                Listen(listener);
        }
    }
}
