/*
 * Holds one value and tells listeners each time it is set; it can follow a signal or another
 * observable, and Dispose hands its uid to a remove callback given through Listen so a registry
 * can drop it.
 */
using System;
using Observer.Interfaces;

namespace Observer.Models
{
    public partial class Observable<T> : IObserverLite<T>
    {
        public delegate void Remove<T1>(string uid);

        public readonly bool DisposeInNewScene;

        private LoadLevelManager.Signals.UnloadLevel _unloadLevel;
        private Remove<T> _remove;

        public string Uid { get; private set; }

        private T _value;

        public T Value
        {
            get => _value;
            set => SetValue(value);
        }

        /// <summary>
        /// Starts with a no-op handler that nobody can remove, so the event is never null.
        /// </summary>
        public event Action<T> Update = _ => { };

        public void SetValue(T value)
        {
            _value = value;
            // Notifies on every call, even if the new value equals the old one.
            Update?.Invoke(value);
        }

        /// <summary>
        /// The flag is ignored; this behaves exactly like the one-argument call.
        /// </summary>
        public void SetValue(T value, bool force) => SetValue(value);

        public void Listen(LoadLevelManager.Signals.UnloadLevel unloadLevel, Remove<T> remove)
        {
            _unloadLevel = unloadLevel;
            _remove = remove;
        }

        public void Dispose()
        {
            // Without an earlier Listen the callback is null and nothing happens.
            _remove?.Invoke(Uid);
        }

        public T GetValue() => _value;

        public void AddListener(Action<T> listener) => Update += listener;

        public void RemoveListener(Action<T> listener) => Update -= listener;

        /// <summary>
        /// Follows a signal's or another observable's value until detached.
        /// </summary>
        public void Attach(Survival.Signals.Signal<T> source) => source.Listen(SetValue);

        public void Detach(Survival.Signals.Signal<T> source) => source.Unlisten(SetValue);

        public void Attach(Observable<T> source) => source.Update += SetValue;

        public void Detach(Observable<T> source) => source.Update -= SetValue;

        /// <summary>
        /// Runs the action with each value set from now on; Put sets one.
        /// </summary>
        public void Done(Action<T> action) => Update += action;

        public void Put(T value) => SetValue(value);
    }
}
