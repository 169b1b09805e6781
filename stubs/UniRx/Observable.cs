// Stand-in for UniRx's Observable (UniRx): Timer counts frames on the main loop (one tick per
// Update of the stand-in's runner), and the operators hand on to System.Reactive.
using System;
using System.Reactive.Subjects;
using UnityEngine;
using Rx = System.Reactive.Linq.Observable;

namespace UniRx
{
    public static class Observable
    {
        /// <summary>Fires after dueFrames frames, then every periodFrames frames.</summary>
        public static IObservable<long> Timer(int dueFrames, int periodFrames)
        {
            var subject = new Subject<long>();
            var runner = new GameObject("UniRx.Timer").AddComponent<FrameTimer>();
            runner.Set(dueFrames, periodFrames, subject);
            return subject;
        }

        public static IObservable<R> Select<T, R>(this IObservable<T> source, Func<T, R> f) => Rx.Select(source, f);
        public static IObservable<T> TakeWhile<T>(this IObservable<T> source, Func<T, bool> f) => Rx.TakeWhile(source, f);
        public static IObservable<T> Do<T>(this IObservable<T> source, Action<T> a) => Rx.Do(source, a);
        public static IObservable<T> Distinct<T>(this IObservable<T> source) => Rx.Distinct(source);

        class FrameTimer : MonoBehaviour
        {
            int _left, _period;
            long _count;
            Subject<long> _subject;

            public void Set(int due, int period, Subject<long> subject) => (_left, _period, _subject) = (due, period, subject);

            void Update()
            {
                if (_count > 0 && !_subject.HasObservers)
                    Destroy(gameObject);
                if (--_left > 0)
                    return;
                _left = _period;
                _subject.OnNext(_count++);
            }
        }
    }
}
