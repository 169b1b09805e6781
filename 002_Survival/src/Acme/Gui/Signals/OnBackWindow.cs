using System;
using Acme.Signals;

namespace Acme.Gui.Signals
{
    /// <summary>
    /// Back aimed at one window: listeners get the window's name and close it if it is theirs.
    /// </summary>
    public class OnBackWindow : AbstractSignal<string>
    {
        public IDisposable Subscribe(Action<string> listener) => Listen(listener);

        public IDisposable Unsubscribe(Action<string> listener) => Unlisten(listener);
    }
}
