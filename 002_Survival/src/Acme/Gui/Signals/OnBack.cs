using System;
using System.Collections.Generic;
using Acme.Gui.Controllers;
using Acme.Signals;
using Zenject;

namespace Acme.Gui.Signals
{
    /// <summary>
    /// The back signal (the back button, a close button, a popup's answer). Its listeners run
    /// first; then, if the window it names (or, with no name, the top window) is still open, the
    /// windows controller closes it. OnComplete runs after every back.
    /// </summary>
    public class OnBack
    {
        [Inject] private WindowsController _windows;

        private readonly List<Delegate> _listeners = new List<Delegate>();

        public event Action OnComplete;

        /// <summary>
        /// True from the first back on.
        /// </summary>
        public bool IsExecuted { get; private set; }

        public IDisposable Listen(Action listener) => Keep(listener);

        public IDisposable Listen(Action<string> listener) => Keep(listener);

        public IDisposable AddListener(Action listener) => Keep(listener);

        public IDisposable Subscribe(Action listener) => Keep(listener);

        public IDisposable Subscribe(Action<string> listener) => Keep(listener);

        public IDisposable Push(Action listener) => Keep(listener);

        public IDisposable Unlisten(Action listener) => Drop(listener);

        public IDisposable Unlisten(Action<string> listener) => Drop(listener);

        public IDisposable RemoveListener(Action listener) => Drop(listener);

        public IDisposable Unsubscribe(Action listener) => Drop(listener);

        public IDisposable Unsubscribe(Action<string> listener) => Drop(listener);

        public void Remove(Action listener) => Drop(listener);

        public void Add(Action listener) => Keep(listener);

        public void RemoveListenerAll() => _listeners.Clear();

        public void Dispatch(string name = null)
        {
            IsExecuted = true;
            var target = _windows?.Find(name);
            foreach (var listener in _listeners.ToArray())
            {
                if (listener is Action<string> withName)
                    withName(name);
                else
                    ((Action)listener)();
            }
            if (target != null && target.IsShown)
                target.Hide();
            OnComplete?.Invoke();
        }

        public void Fire(string name = null) => Dispatch(name);

        public void Invoke() => Dispatch();

        public void Execute() => Dispatch();

        public void Handle() => Dispatch();

        public void Signal() => Dispatch();

        private IDisposable Keep(Delegate listener)
        {
            if (listener != null && !_listeners.Contains(listener))
                _listeners.Add(listener);
            return new SignalSubscription(() => _listeners.Remove(listener));
        }

        private IDisposable Drop(Delegate listener)
        {
            _listeners.Remove(listener);
            return new SignalSubscription(null);
        }

        /// <summary>
        /// Back from that window: it closes after the listeners ran.
        /// </summary>
        public void Do(Abstractions.AbstractWindowManager window, bool close) => Dispatch(close ? window.Name : null);

        /// <summary>
        /// Back from the window of that view (the top one).
        /// </summary>
        public void Invoke(UnityEngine.GameObject view) => Dispatch();

        /// <summary>
        /// The back signal's name, as a signal button sends it, with the window it goes back from.
        /// </summary>
        public const string Event = "OnBack";

        public class Data
        {
            public readonly Abstractions.AbstractWindowManager Window;

            public Data(Abstractions.AbstractWindowManager window) => Window = window;
        }

        /// <summary>
        /// A window's close button: the window closes.
        /// </summary>
        public static void OnClose(Abstractions.AbstractWindowManager window) => window.Hide();

        public void Send() => Dispatch();
    }
}
