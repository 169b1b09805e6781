using System;

namespace Acme.Gui.Controllers
{
    /// <summary>
    /// Follows the windows opening one after another: empty while no window is open, and fires
    /// OnNotEmpty when a window opens on an empty screen.
    /// </summary>
    public class WindowsOpenSequencer
    {
        private int _opened;

        public event Action OnNotEmpty;

        public bool IsEmpty() => _opened == 0;

        internal void Changed(int opened)
        {
            var wasEmpty = _opened == 0;
            _opened = opened;
            if (wasEmpty && opened > 0)
                OnNotEmpty?.Invoke();
        }

        /// <summary>
        /// The state of having windows open: StateTrue as the first one opens.
        /// </summary>
        public WindowsOpenSequencer advancedState => this;

        public event Action StateTrue
        {
            add => OnNotEmpty += value;
            remove => OnNotEmpty -= value;
        }
    }
}
