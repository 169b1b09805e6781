/*
 * Adds clicks to the counter view: a pointer press goes to the counter when it supports clicks,
 * then every registered after-click action runs.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Survival.Helpers.DelayCounter
{
    public class DelayCounterButton : DelayCounterView, IPointerDownHandler
    {
        private Action _afterClickAction;

        public void ListenAfterClickAction(Action afterClickAction) => _afterClickAction += afterClickAction;

        public void OnPointerDown(PointerEventData eventData)
        {
            (_delayCounter as IDelayCounterWithClick)?.Click();
            // These actions run even when the counter does not support clicks, because the cast
            // above then just yields null.
            _afterClickAction?.Invoke();
        }
    }
}
