/*
 * Three signal bases, with zero, one or two arguments, keep their listeners in a list and call
 * each in turn on Fire. Listen hands back a SignalSubscription built around removing that
 * listener; Unlisten removes at once and hands back one with no action. Fire walks a snapshot, so
 * listeners added or removed during a Fire take effect from the next one.
 */
using System;
using System.Collections.Generic;

namespace Acme.Signals
{
    /// <summary>
    /// A signal without arguments: listeners are called in the order they were added; a listener
    /// added twice is called once.
    /// </summary>
    public abstract class AbstractSignal
    {
        private readonly List<Action> _listeners = new List<Action>();

        public IDisposable Listen(Action listener)
        {
            // A null listener is ignored but still yields a subscription.
            if (listener != null && !_listeners.Contains(listener))
                _listeners.Add(listener);
            return new SignalSubscription(() => _listeners.Remove(listener));
        }

        public IDisposable Unlisten(Action listener)
        {
            _listeners.Remove(listener);
            return new SignalSubscription(null);
        }

        public void UnlistenAll()
        {
            _listeners.Clear();
        }

        public virtual void Fire()
        {
            // ToArray copy: a listener that unlistens itself mid-loop neither skips the next one
            // nor triggers the collection-modified error.
            foreach (var listener in _listeners.ToArray())
                listener();
        }
    }

    /// <summary>
    /// A signal with one argument; plain Action listeners are called too.
    /// </summary>
    public abstract class AbstractSignal<T>
    {
        /// <summary>
        /// Mixes Action&lt;T&gt; and plain Action delegates; delegates of different types never
        /// compare equal, so one method added as both kinds is listed twice.
        /// </summary>
        private readonly List<Delegate> _listeners = new List<Delegate>();

        public IDisposable Listen(Action<T> listener) => Add(listener);

        public IDisposable Listen(Action listener) => Add(listener);

        public IDisposable Unlisten(Action<T> listener) => Remove(listener);

        public IDisposable Unlisten(Action listener) => Remove(listener);

        public void UnlistenAll()
        {
            _listeners.Clear();
        }

        public virtual void Fire(T value)
        {
            foreach (var listener in _listeners.ToArray())
            {
                // Add only ever receives an Action<T> or an Action, so whatever isn't Action<T> is
                // a plain Action and is called without the value.
                if (listener is Action<T> withValue)
                    withValue(value);
                else
                    ((Action)listener)();
            }
        }

        private IDisposable Add(Delegate listener)
        {
            if (listener != null && !_listeners.Contains(listener))
                _listeners.Add(listener);
            return new SignalSubscription(() => _listeners.Remove(listener));
        }

        private IDisposable Remove(Delegate listener)
        {
            _listeners.Remove(listener);
            return new SignalSubscription(null);
        }

        /// <summary>
        /// += and -= map onto Listen and Unlisten, so both routes share the same list and duplicate
        /// check.
        /// </summary>
        public event Action<T> On
        {
            add => Listen(value);
            remove => Unlisten(value);
        }
    }

    /// <summary>
    /// A signal with two arguments.
    /// </summary>
    public abstract class AbstractSignal<T1, T2>
    {
        private readonly List<Action<T1, T2>> _listeners = new List<Action<T1, T2>>();

        public IDisposable Listen(Action<T1, T2> listener)
        {
            if (listener != null && !_listeners.Contains(listener))
                _listeners.Add(listener);
            return new SignalSubscription(() => _listeners.Remove(listener));
        }

        public IDisposable Unlisten(Action<T1, T2> listener)
        {
            _listeners.Remove(listener);
            return new SignalSubscription(null);
        }

        /// <summary>
        /// Same snapshot rule as the other signals.
        /// </summary>
        public virtual void Fire(T1 first, T2 second)
        {
            foreach (var listener in _listeners.ToArray())
                listener(first, second);
        }
    }
}
