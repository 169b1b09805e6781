using System;

namespace Acme.Gui.Controllers
{
    /// <summary>
    /// The events of every window of one type.
    /// </summary>
    public class WindowEvents
    {
        /// <summary>
        /// Fired each time a window of the type closes.
        /// </summary>
        public event Action OnClose;

        public void Close()
        {
            OnClose?.Invoke();
        }
    }
}
