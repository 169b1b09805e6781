using System;
using Survival.Signals;

namespace LoadLevelManager.Signals
{
    /// <summary>
    /// The level is being unloaded. Listeners subscribe under any of the names the game uses
    /// (Listen, AddListener, Add, Append, Handle, IfEvent, the On and OnEvent events); Working tells
    /// that the unload has been fired, so views stop starting new work. Dispose ends the unload
    /// state once the level is gone.
    /// </summary>
    public class UnloadLevel : Signal
    {
        private bool _working;

        public UnloadLevel()
        {
            Listen(OnUnload);
        }

        public bool Working => _working;

        public bool IsWriting() => _working;

        public void Handle(Action listener) => Listen(listener);

        public void IfEvent(Action listener) => Listen(listener);

        public void Dispose() => _working = false;

        private void OnUnload() => _working = true;
    }
}
