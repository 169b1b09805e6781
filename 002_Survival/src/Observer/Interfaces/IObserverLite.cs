using System;

namespace Observer.Interfaces
{
    /// <summary>
    /// Subscribers receive the new value through Update; Uid identifies the source.
    /// </summary>
    public interface IObserverLite<T>
    {
        string Uid { get; }

        T Value { get; }
        event Action<T> Update;
    }
}
