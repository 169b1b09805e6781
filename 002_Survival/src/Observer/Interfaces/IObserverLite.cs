using System;

namespace Observer.Interfaces
{
    /// <summary>
    /// Subscribers receive the new value through Update; Uid identifies the source.
    /// </summary>
    public interface IObserverLite<T>
    {
        string Uid { get; }

        T Value { get; set; }
        event Action<T> Update;

        /// <summary>
        /// Sets the value and tells the subscribers, even when it is the value held (force).
        /// </summary>
        void SetValue(T value, bool force);

        /// <summary>
        /// Whether a flag's value is set.
        /// </summary>
        bool IsTriggered() => Value is true;
    }
}
