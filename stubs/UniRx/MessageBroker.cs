// Stand-in for UniRx (UniRx, UniRx.Toolkit, UniRx.Async): the message broker, handed on to
// System.Reactive's subjects. Toolkit and Async are imported by the game's files but nothing is used
// from them; a marker keeps each namespace.
using System;
using System.Collections.Generic;
using System.Reactive.Subjects;

namespace UniRx
{
    public interface IMessagePublisher { void Publish<T>(T message); }
    public interface IMessageReceiver { IObservable<T> Receive<T>(); }
    public interface IMessageBroker : IMessagePublisher, IMessageReceiver { }

    /// <summary>One subject per message type: Publish sends to those who Receive that type.</summary>
    public class MessageBroker : IMessageBroker, IDisposable
    {
        public static readonly IMessageBroker Default = new MessageBroker();
        readonly Dictionary<Type, object> _subjects = new Dictionary<Type, object>();

        public void Publish<T>(T message)
        {
            object subject;
            lock (_subjects) if (!_subjects.TryGetValue(typeof(T), out subject)) return;
            ((ISubject<T>)subject).OnNext(message);
        }

        public IObservable<T> Receive<T>()
        {
            lock (_subjects)
            {
                if (!_subjects.TryGetValue(typeof(T), out var subject)) _subjects[typeof(T)] = subject = new Subject<T>();
                return (IObservable<T>)subject;
            }
        }

        public void Dispose()
        {
            lock (_subjects) { foreach (var s in _subjects.Values) ((IDisposable)s).Dispose(); _subjects.Clear(); }
        }
    }
}


