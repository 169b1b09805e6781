/*
 * Animates a text counter from a counter's old value to its new value, using the injected counter
 * whose type matches _myType. Start reads both values through Refresh. ShowCount then either shows
 * the final number at once or starts the count. Update adds a growing step each frame until the
 * end value is reached. During the count the text is rewritten about every 0.1 seconds, and once
 * more on the final value.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Survival.Helpers.DelayCounter
{
    public partial class DelayCounterView : MonoBehaviour
    {
        [SerializeField] private TypeDelayCounter _myType;
        [SerializeField] protected Text _counter;
        [SerializeField] private float _startSpeed;
        [SerializeField] private float _relativeAcceleration;
        [Inject] private List<IDelayCounter> _delayCounters;

        protected IDelayCounter _delayCounter;

        private float _value;
        private float _endValue;
        private float _speed;
        private float _acceleration;
        private bool _isCountNow;
        private float _checkDelay;

        private void Start()
        {
            // Single throws when no counter, or more than one counter, has this view's type.
            _delayCounter = _delayCounters.Single(x => x.Type == _myType);

            Refresh();
        }

        private void Refresh()
        {
            _value = _delayCounter.GetOldValue();
            _endValue = _delayCounter.GetNewValue();

            ShowCount();
        }

        private void ShowCount()
        {
            SetCounter(_value);

            var isOver = _value == _endValue;

            if (isOver)
            {
                _isCountNow = false;
                return;
            }

            _speed = _startSpeed;
            // The step grows per frame, not per second: with _startSpeed 1 and
            // _relativeAcceleration 0.5, the value rises by 1.5, then 2, then 2.5 on successive
            // frames.
            _acceleration = _startSpeed * _relativeAcceleration;

            _isCountNow = true;
        }

        protected virtual void SetCounter(float value) => _counter.text = value.ToString();

        private void Update()
        {
            if (!_isCountNow) return;

            _speed += _acceleration;
            _value += _speed;
            // The clamp only handles counting up; with a positive speed and an end value below the
            // start, the first frame jumps straight to the end.
            _value = _value >= _endValue ? _endValue : _value;

            if (_value == _endValue)
            {
                _isCountNow = false;
                SetCounter(_value);
                return;
            }

            _checkDelay += Time.deltaTime;

            // This throttles text updates while counting; _checkDelay adds up frame time and
            // resets after each refresh.
            if (_checkDelay < 0.1f) return;

            _checkDelay = 0f;
            SetCounter(_value);
        }

        private void AddCounter()
        {
            // An existing counter of this type is reused when there is one; otherwise a new one is
            // created, registered in the shared injected list and its values are shown.
            _delayCounter = _delayCounters.SingleOrDefault(x => x.Type == _myType);

            if (_delayCounter != null) return;

            var delayCounter = CreateDelayCounter();

            _delayCounters.Add(delayCounter);
            _delayCounter = delayCounter;

            Refresh();
        }
    }
}
