using System.Collections.Generic;
using UnityEngine;

namespace Survival.Widgets.UI
{
    /// <summary>
    /// Drives a window's animator by triggers: Listen sets a trigger (e.g. Show) and keeps it,
    /// RemoveAllListeners resets every kept trigger so none plays again on the next open.
    /// </summary>
    public class UIWindowAnimator : MonoBehaviour
    {
        [SerializeField] private Animator _animator;

        private readonly List<int> _triggers = new List<int>();

        public void Listen(int trigger)
        {
            _triggers.Add(trigger);
            _animator.SetTrigger(trigger);
        }

        public void RemoveAllListeners()
        {
            foreach (var trigger in _triggers)
                _animator.ResetTrigger(trigger);
            _triggers.Clear();
        }
    }
}
