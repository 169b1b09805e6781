using System;
using System.Collections.Generic;
using Quests;
using Survival.Signals;

namespace InteractableTutorial.Signals
{
    /// <summary>
    /// Hands the running tutorial its select steps, under the tutorial's name.
    /// </summary>
    public class RegisterTutorialStep : Signal<string, List<SelectSteps>>
    {
        public event Action<string, List<SelectSteps>> OnEvent
        {
            add => Listen(value);
            remove => Unlisten(value);
        }
    }
}
