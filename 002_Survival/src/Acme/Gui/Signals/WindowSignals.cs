using System;
using Acme.Gui.Abstractions;
using Acme.Gui.Controllers;
using Acme.Gui.Interfaces;
using Advertising.Enums;
using DefaultNamespace;
using Zenject;

namespace Acme.Gui.Signals
{
    /// <summary>
    /// What a window sends: the back signal (bound, or the one it holds), a window opened with a value
    /// (through its open signal, or the window itself, shown again when it is open), an advert with its
    /// result.
    /// </summary>
    public class WindowSignals
    {
        private readonly DiContainer _container;

        public WindowSignals(DiContainer container)
        {
            _container = container;
        }

        public void Execute<T>() where T : OnBack => Execute(_container.Resolve<T>());

        public void Execute(OnBack back) => back.Dispatch();

        public void Execute<TWindow, TValue>(OpenSignal<TWindow, TValue> open, TValue value) where TWindow : AbstractWindowManager, IOpen<TValue> => open.Fire(value);

        public void Execute<TValue>(IOpen<TValue> window, TValue value)
        {
            window.Open(value);
            var manager = (AbstractWindowManager)window;
            if (manager.IsShown)
                manager.Show();
            else
                _container.Resolve<WindowsController>().Open(manager);
        }

        public void Execute(AdvertiseShow advertise, AdvertiseType type, AdMobID place, Action<Result> onResult) => advertise.Show(type, place, onResult);

        /// <summary>
        /// The window as the listener of its buttons (Unlisten takes them off).
        /// </summary>
        public AbstractWindowManager GetSignal(AbstractWindowManager window) => window;

        /// <summary>
        /// The back signal: back to the previous window.
        /// </summary>
        public OnBack Previouse => _container.Resolve<OnBack>();

        /// <summary>
        /// Opens a window by its name.
        /// </summary>
        public Navigation NavigationWindow => new Navigation(_container.Resolve<WindowsController>());

        public class Navigation
        {
            private readonly WindowsController _windows;

            public Navigation(WindowsController windows) => _windows = windows;

            public void Send(string name) => _windows.Open(name);
        }
    }
}
