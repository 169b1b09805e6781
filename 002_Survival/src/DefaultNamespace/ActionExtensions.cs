/*
 * Lets a caller write callback.CallSafety(...) for an Action of one, two or three arguments; with
 * a null delegate nothing runs, though the arguments are still evaluated.
 */
using System;

namespace DefaultNamespace
{
    /// <summary>
    /// Calls a callback only when one is set.
    /// </summary>
    public static class ActionExtensions
    {
        public static void CallSafety<T>(this Action<T> action, T arg)
        {
            action?.Invoke(arg);
        }

        public static void CallSafety<T1, T2>(this Action<T1, T2> action, T1 arg1, T2 arg2)
        {
            action?.Invoke(arg1, arg2);
        }

        public static void CallSafety<T1, T2, T3>(this Action<T1, T2, T3> action, T1 arg1, T2 arg2, T3 arg3)
        {
            action?.Invoke(arg1, arg2, arg3);
        }
    }
}
