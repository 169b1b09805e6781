using System;
using System.Collections.Generic;
using Observer.Interfaces;
using Observer.Models;

namespace Observer
{
    public class ObserverManager
    {
        private readonly LoadLevelManager.Signals.UnloadLevel _unLoadLevel;
        private Dictionary<Type, Dictionary<string, object>> _typesObservable = new Dictionary<Type, Dictionary<string, object>>();
        private Action _remove;

        /// <summary>
        /// Takes obj by ref because, when the uid is already registered, the caller's new instance
        /// is disposed and replaced with the stored one.
        /// </summary>
        public void RegisterObservable<T>(ref Observable<T> obj)
        {
            if (_typesObservable.TryGetValue(typeof(T), out var values) == false)
            {
                values = new Dictionary<string, object>();
                _typesObservable.Add(typeof(T), values);
            }

            if (values.TryGetValue(obj.Uid, out var stored))
            {
                // Dispose calls the removal callback only once that callback has been set through
                // Listen; a new, unregistered instance has none, so the stored entry stays in
                // place.
                if (ReferenceEquals(stored, obj) == false)
                    obj.Dispose();
                obj = (Observable<T>) stored;
            }
            else
            {
                obj.Listen(_unLoadLevel, Remove<T>);
                values.Add(obj.Uid, obj);
            }
        }

        /// <summary>
        /// Returns the stored observable for this type and uid, or creates and registers a new one,
        /// so later lookups share one instance.
        /// </summary>
        public IObserverLite<T> GetObserver<T>(string uid)
        {
            if (_typesObservable.TryGetValue(typeof(T), out var values) == false)
            {
                values = new Dictionary<string, object>();
                _typesObservable.Add(typeof(T), values);
            }

            if (values.ContainsKey(uid))
                return (Observable<T>) values[uid];

            var observable = new Observable<T>(true);
            observable.Listen(_unLoadLevel, Remove<T>);
            values.Add(uid, observable);
            return observable;
        }

        /// <summary>
        /// The shared observable of this type under the uid (by default the type's own), as GetObserver
        /// finds or makes it.
        /// </summary>
        public Observable<T> GetObservable<T>(string uid = null) => (Observable<T>) GetObserver<T>(uid ?? typeof(T).Name);

        /// <summary>
        /// Called from an observable's Dispose to drop it from the registry for its type.
        /// </summary>
        private void Remove<T>(string uid)
        {
            _typesObservable[typeof(T)].Remove(uid);
        }

        /// <summary>
        /// Calls made after a delay, by owner.
        /// </summary>
        public readonly GlobalObserver GlobalObserver = new GlobalObserver();

        /// <summary>
        /// The raft's health (current, max).
        /// </summary>
        public readonly RaftHealth RaftHealth = new RaftHealth();

        /// <summary>
        /// The spreadsheet of that name (an asset under Spreadsheets/).
        /// </summary>
        public T DataBySpreadsheetName<T>(string name) where T : UnityEngine.Object => UnityEngine.Resources.Load<T>("Spreadsheets/" + name);

        /// <summary>
        /// A new observable of the type, of this scene.
        /// </summary>
        public Observable<T> CreateOf<T>() => new Observable<T>(true);
    }
}
