using System;
using Survival.Signals;

namespace LoadLevelManager.Signals
{
    /// <summary>
    /// The game's interface has been built. IfEvent runs a listener at once when the interface is
    /// already up, otherwise on the next fire.
    /// </summary>
    public class OnInterfaceInitialized : Signal
    {
        private bool _initialized;

        public OnInterfaceInitialized()
        {
            Listen(() => _initialized = true);
        }

        public void IfEvent(Action listener)
        {
            if (_initialized)
                listener();
            else
                Listen(listener);
        }
    }
}
