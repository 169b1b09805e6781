using System;
using System.Collections.Generic;
using System.Linq;

namespace Survival.Helpers
{
    public static class CollectionExtensions
    {
        /// <summary>
        /// True for a null collection or one with no items.
        /// </summary>
        public static bool IsNullOrEmpty<T>(this IEnumerable<T> items) => items == null || !items.Any();

        public static void ForEach<T>(this IEnumerable<T> items, Action<T> action)
        {
            foreach (var item in items.ToList())
                action(item);
        }

        /// <summary>
        /// Runs the action on each item the condition picks.
        /// </summary>
        public static void SelectApply<T>(this IEnumerable<T> items, Func<T, bool> condition, Action<T> action) =>
            items.Where(condition).ForEach(action);

        /// <summary>
        /// The value, kept only when the condition holds for it (a null value too).
        /// </summary>
        public static Maybe<T> SafeIf<T>(this T value, Func<T, bool> condition) => new Maybe<T>(value, condition(value));
    }

    /// <summary>
    /// A value that is there or not.
    /// </summary>
    public readonly struct Maybe<T>
    {
        private readonly T _value;
        private readonly bool _has;

        public Maybe(T value, bool has)
        {
            _value = value;
            _has = has;
        }

        public void SelectApply(Action<T> action)
        {
            if (_has)
                action(_value);
        }

        /// <summary>
        /// The selection from the value when it is there; otherwise the fallback runs and the default comes back.
        /// </summary>
        public TResult SelectOrDefault<TResult>(Func<T, TResult> select, Action otherwise)
        {
            if (_has)
                return select(_value);
            otherwise();
            return default;
        }
    }
}
