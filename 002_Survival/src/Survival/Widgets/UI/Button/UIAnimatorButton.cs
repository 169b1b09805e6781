/*
 * Adds an Animator to the selector button, and its "show" bool drives showing and hiding. EndHide
 * runs the view-change callback first and then the end-of-hide callback.
 */
using System;
using UnityEngine;
using Zenject;

namespace Survival.Widgets.UI.Button
{
    [RequireComponent(typeof(Animator))]
    public class UIAnimatorButton : UISelectorButton
    {
        private Animator _showAnimator;
        private Action _onChange;
        private Action _onEndHide;

        private void Awake()
        {
            _showAnimator = GetComponent<Animator>();
        }

        public void Show(bool state, Action onEndHide = null)
        {
            _showAnimator.SetBool("show", state);
            // A null argument keeps the previously stored callback rather than clearing it.
            if(onEndHide != null) _onEndHide = onEndHide;
        }

        public void ChangeView(Action onChange) => _onChange = onChange;

        private void EndHide()
        {
            _onChange?.Invoke();
            _onEndHide?.Invoke();
        }
    }
}
