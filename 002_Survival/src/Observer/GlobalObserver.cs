using System;
using System.Collections.Generic;
using Other;
using UnityEngine;

namespace Observer
{
    /// <summary>
    /// Calls made after a delay, each for an owner, who can ask whether one of its calls still waits.
    /// </summary>
    public class GlobalObserver
    {
        private readonly HashSet<object> _waiting = new HashSet<object>();
        private Runner _runner;

        public void InvokeAtSeconds(float seconds, object owner, Action action)
        {
            if (_runner == null)
            {
                _waiting.Clear();
                _runner = new GameObject(nameof(GlobalObserver)).AddComponent<Runner>();
            }

            _waiting.Add(owner);
            _runner.DelayMethod(seconds, () =>
            {
                _waiting.Remove(owner);
                action();
            });
        }

        public bool IsDelayActive(object owner) => _runner != null && _waiting.Contains(owner);

        private class Runner : MonoBehaviour
        {
        }
    }

    /// <summary>
    /// The raft's health (current, max); InvokeAtTime restores it after a delay.
    /// </summary>
    public class RaftHealth : Survival.Signals.Signal<float, float>
    {
        private readonly GlobalObserver _delay = new GlobalObserver();

        public void InvokeAtTime(float seconds, Action<bool> restore) => _delay.InvokeAtSeconds(seconds, this, () => restore(true));
    }
}
