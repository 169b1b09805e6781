/*
 * Provides base classes for signals of zero to four arguments. Each keeps an ordered list of
 * listeners without duplicates. Every subscribe-style method or event accessor goes to Listen and
 * every unsubscribe-style one to Unlisten, so the names can be mixed freely, and Invoke calls a
 * snapshot of the list in subscription order. The one-argument signal also records the last fired
 * Value. Its Attach, Check and Dettach keep one extra listener that the last value can be replayed
 * to.
 */
using System;
using System.Collections.Generic;

namespace Survival.Signals
{
    /// <summary>
    /// The game's signals: listeners subscribe with Listen (or AddListener, Add, Append, the Event,
    /// On and OnEvent events), senders fire with Invoke (or Dispatch, Fire, Send); each listener
    /// hears every fire until it unlistens. A one-value signal keeps the last fired Value.
    /// </summary>
    public abstract class Signal
    {
        /// <summary>
        /// Listeners are called in the order they subscribed.
        /// </summary>
        private readonly List<Action> _listeners = new List<Action>();

        public void Listen(Action listener)
        {
            // Contains uses delegate equality: the same method on the same target counts as a
            // duplicate, so a method group subscribed twice is called once and one Unlisten
            // removes it.
            if (!_listeners.Contains(listener))
                _listeners.Add(listener);
        }

        public void Unlisten(Action listener)
        {
            // Removing a listener that is not in the list does nothing.
            _listeners.Remove(listener);
        }

        /// <summary>
        /// The aliases below all reduce to Listen or Unlisten, so the duplicate and order rules are
        /// the same whichever name is used.
        /// </summary>
        public void AddListener(Action listener) => Listen(listener);

        public void RemoveListener(Action listener) => Unlisten(listener);

        public void Detach(Action listener) => Unlisten(listener);

        public void Add(Action listener) => Listen(listener);

        public void Append(Action listener) => Listen(listener);

        public void Remove(Action listener) => Unlisten(listener);

        /// <summary>
        /// The events write to the same list, so a handler added with += can be removed with
        /// Unlisten, and the other way round.
        /// </summary>
        public event Action Event
        {
            add => Listen(value);
            remove => Unlisten(value);
        }

        public event Action On
        {
            add => Listen(value);
            remove => Unlisten(value);
        }

        public event Action OnEvent
        {
            add => Listen(value);
            remove => Unlisten(value);
        }

        public void Invoke()
        {
            // A listener removed during this call still runs if it was in the snapshot, and one
            // added now first runs on the next Invoke. An exception from a listener stops the
            // rest.
            foreach (var listener in _listeners.ToArray())
                listener();
        }

        public void Dispatch() => Invoke();

        public void Fire() => Invoke();

        public void Send() => Invoke();

        public void Subscribe(Action listener) => Listen(listener);

        public void Unsubscribe(Action listener) => Unlisten(listener);
    }

    /// <summary>
    /// Follows the same listener rules as Signal, plus the last fired Value.
    /// </summary>
    public abstract class Signal<T>
    {
        private readonly List<Action<T>> _listeners = new List<Action<T>>();

        public void Listen(Action<T> listener)
        {
            if (!_listeners.Contains(listener))
                _listeners.Add(listener);
        }

        public void Unlisten(Action<T> listener)
        {
            _listeners.Remove(listener);
        }

        public void AddListener(Action<T> listener) => Listen(listener);

        public void RemoveListener(Action<T> listener) => Unlisten(listener);

        public void Detach(Action<T> listener) => Unlisten(listener);

        public void Add(Action<T> listener) => Listen(listener);

        public void Append(Action<T> listener) => Listen(listener);

        public void Remove(Action<T> listener) => Unlisten(listener);

        public event Action<T> Event
        {
            add => Listen(value);
            remove => Unlisten(value);
        }

        public event Action<T> OnEvent
        {
            add => Listen(value);
            remove => Unlisten(value);
        }

        /// <summary>The value of the last fire (default until the first).</summary>
        public T Value { get; private set; }

        public void Invoke(T value)
        {
            // Value is set before the listeners run, so a listener reading Value sees the value
            // being fired.
            Value = value;
            foreach (var listener in _listeners.ToArray())
                listener(value);
        }

        public void Dispatch(T value) => Invoke(value);

        public void Fire(T value) => Invoke(value);

        public void Send(T value) => Invoke(value);

        /// <summary>
        /// Handle is another name for Listen, and Execute below another name for Invoke.
        /// </summary>
        public void Handle(Action<T> listener) => Listen(listener);

        public void Execute(T value) => Invoke(value);

        public void Subscribe(Action<T> listener) => Listen(listener);

        /// <summary>
        /// The attached listener is also in the ordinary list, so it hears every Invoke as well as
        /// Check.
        /// </summary>
        private Action<T> _attached;

        /// <summary>The one listener Check hands the last fired value to, until Dettach.</summary>
        public void Attach(Action<T> listener)
        {
            // Dettach first drops any earlier attached listener, so only one is attached at a
            // time. If the listener was already in the list it is not added twice, but a later
            // Dettach removes it from the list entirely.
            Dettach();
            _attached = listener;
            Listen(listener);
        }

        /// <summary>Hands the attached listener the last fired value, once one was fired.</summary>
        public void Check()
        {
            // A fired value equal to default counts as none: for Signal<bool>, Check does nothing
            // after Invoke(false), and for a class T it does nothing after Invoke(null).
            if (_attached != null && !EqualityComparer<T>.Default.Equals(Value, default))
                _attached(Value);
        }

        public void Dettach()
        {
            // After Dettach, Check does nothing until the next Attach.
            if (_attached != null)
                Unlisten(_attached);
            _attached = null;
        }
    }

    /// <summary>
    /// Follows the same listener rules; no value is kept for two or more arguments.
    /// </summary>
    public abstract class Signal<T1, T2>
    {
        private readonly List<Action<T1, T2>> _listeners = new List<Action<T1, T2>>();

        public void Listen(Action<T1, T2> listener)
        {
            if (!_listeners.Contains(listener))
                _listeners.Add(listener);
        }

        public void Unlisten(Action<T1, T2> listener)
        {
            _listeners.Remove(listener);
        }

        public void AddListener(Action<T1, T2> listener) => Listen(listener);

        public void RemoveListener(Action<T1, T2> listener) => Unlisten(listener);

        public void Detach(Action<T1, T2> listener) => Unlisten(listener);

        /// <summary>
        /// AfterListener is just Listen, and ClearListener is just Unlisten of that one listener;
        /// neither changes the order or empties the list.
        /// </summary>
        public void AfterListener(Action<T1, T2> listener) => Listen(listener);

        public void ClearListener(Action<T1, T2> listener) => Unlisten(listener);

        public void Subscribe(Action<T1, T2> listener) => Listen(listener);

        /// <summary>
        /// Removes the given listener, whoever calls it.
        /// </summary>
        public void SelfUnsubscribe(Action<T1, T2> listener) => Unlisten(listener);

        public event Action<T1, T2> On
        {
            add => Listen(value);
            remove => Unlisten(value);
        }

        public event Action<T1, T2> OnEvent
        {
            add => Listen(value);
            remove => Unlisten(value);
        }

        public void Invoke(T1 first, T2 second)
        {
            // The arguments go to each listener in snapshot order, and nothing is stored.
            foreach (var listener in _listeners.ToArray())
                listener(first, second);
        }

        public void Dispatch(T1 first, T2 second) => Invoke(first, second);

        public void Fire(T1 first, T2 second) => Invoke(first, second);

        public void Send(T1 first, T2 second) => Invoke(first, second);

        public void Add(Action<T1, T2> listener) => Listen(listener);

        public void Remove(Action<T1, T2> listener) => Unlisten(listener);
    }

    /// <summary>
    /// Takes three arguments and has only the method-style subscriptions, no events.
    /// </summary>
    public abstract class Signal<T1, T2, T3>
    {
        private readonly List<Action<T1, T2, T3>> _listeners = new List<Action<T1, T2, T3>>();

        public void Listen(Action<T1, T2, T3> listener)
        {
            if (!_listeners.Contains(listener))
                _listeners.Add(listener);
        }

        public void Unlisten(Action<T1, T2, T3> listener)
        {
            _listeners.Remove(listener);
        }

        public void AddListener(Action<T1, T2, T3> listener) => Listen(listener);

        public void RemoveListener(Action<T1, T2, T3> listener) => Unlisten(listener);

        public void Detach(Action<T1, T2, T3> listener) => Unlisten(listener);

        public void Invoke(T1 first, T2 second, T3 third)
        {
            foreach (var listener in _listeners.ToArray())
                listener(first, second, third);
        }

        public void Dispatch(T1 first, T2 second, T3 third) => Invoke(first, second, third);

        public void Fire(T1 first, T2 second, T3 third) => Invoke(first, second, third);

        public void Send(T1 first, T2 second, T3 third) => Invoke(first, second, third);
    }

    /// <summary>
    /// Takes four arguments and, like the three-argument form, has only the method-style
    /// subscriptions.
    /// </summary>
    public abstract class Signal<T1, T2, T3, T4>
    {
        private readonly List<Action<T1, T2, T3, T4>> _listeners = new List<Action<T1, T2, T3, T4>>();

        public void Listen(Action<T1, T2, T3, T4> listener)
        {
            if (!_listeners.Contains(listener))
                _listeners.Add(listener);
        }

        public void Unlisten(Action<T1, T2, T3, T4> listener)
        {
            _listeners.Remove(listener);
        }

        public void AddListener(Action<T1, T2, T3, T4> listener) => Listen(listener);

        public void RemoveListener(Action<T1, T2, T3, T4> listener) => Unlisten(listener);

        public void Detach(Action<T1, T2, T3, T4> listener) => Unlisten(listener);

        public void Invoke(T1 first, T2 second, T3 third, T4 fourth)
        {
            foreach (var listener in _listeners.ToArray())
                listener(first, second, third, fourth);
        }

        public void Dispatch(T1 first, T2 second, T3 third, T4 fourth) => Invoke(first, second, third, fourth);

        public void Fire(T1 first, T2 second, T3 third, T4 fourth) => Invoke(first, second, third, fourth);

        public void Send(T1 first, T2 second, T3 third, T4 fourth) => Invoke(first, second, third, fourth);
    }
}
