using System;
using Survival.Signals;

namespace InteractableTutorial.Signals
{
    /// <summary>
    /// Drops the select steps of the running tutorial.
    /// </summary>
    public class UnregisterTutorialStep : Signal
    {
        public event Action OnEvent
        {
            add => Listen(value);
            remove => Unlisten(value);
        }
    }
}
