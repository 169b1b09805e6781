using System;
using DG.Tweening;
using UnityEngine;

namespace Survival.Widgets
{
    /// <summary>
    /// Runs an action after a delay (seconds).
    /// </summary>
    public static class Timers
    {
        public static void Timer(this MonoBehaviour owner, float delay, Action action) => delay.Timer(action);

        public static void Timer(this float delay, Action action) => DOVirtual.DelayedCall(delay, () => action());
    }
}
