/*
 * An integer characteristic whose value moves under effect changes and stays inside Min..Max, or
 * wraps around when looped. It also reports when the value enters or leaves a named sub-range. The
 * constructor builds those sub-ranges from data, then Initialize sets the starting value and the
 * first state without notifying anyone. After that, each change goes through IncValue, which
 * passes value, min and max to the single Listen callback. RefreshCurrentState then sends state
 * names with the off/on endings.
 */
using System;
using System.Linq;
using Survival.Scales.Interfaces;

namespace Survival.Scales.Characteristics
{
    [Serializable]
    public class CharacteristicScale : Interval, ICharacteristic
    {
        private int _value;
        private bool _loop;

        /// <summary>
        /// Holds only one listener; each Listen call replaces the previous one.
        /// </summary>
        private Action<int, int, int> _onChange;
        private readonly Interval[] _states = null;
        private Action<string> _onChangeState;

        public int Value { get => _value; private set => _value = value; }
        public Interval CurrentState { get; private set; }

        public CharacteristicScale(DataBase.CharacteristicData data, Action<string> onChangeState)
            : base(data.Uid, data.CommonRange.Min, data.CommonRange.Max)
        {
            _loop = data.IsLoop;
            _states = data.Intervals.Select(i => new Interval(i.Name, i.Min, i.Max)).ToArray();
            _onChangeState = onChangeState;
            Initialize(data.Value);
        }

        public void Initialize(int value)
        {
            _value = Math.Clamp(value, Min, Max);
            RefreshCurrentState();
        }

        private void IncValue(int increment)
        {
            IncValue(increment, Min, Max);
        }

        /// <summary>
        /// A looped scale wraps past either end (a clock), any other is held inside min..max.
        /// </summary>
        private void IncValue(int increment, int min, int max)
        {
            var value = _value + increment;
            // With max <= min there is nothing to wrap, so the value is only clamped.
            if (_loop && max > min)
                value = min + ((value - min) % (max - min + 1) + (max - min + 1)) % (max - min + 1);
            _value = Math.Clamp(value, min, max);
            _onChange?.Invoke(_value, Min, Max);
            RefreshCurrentState();
        }

        private void IncMax(int increment)
        {
            // IncValue(0) re-clamps the current value to the new limits and notifies the listener.
            Max += increment;
            IncValue(0);
        }

        private void IncMin(int increment)
        {
            Min += increment;
            IncValue(0);
        }

        public void Change(ChangesData data)
        {
            // Percent values use integer division of Max. For example, Max 200 and Value 15 give
            // 3000/100 = 30; fractions truncate.
            var value = data.IsPercent ? Max * data.Value / 100 : data.Value;
            switch (data.Type)
            {
                // An absolute target is turned into a relative step, so wrapping and clamping
                // still apply.
                case DataBase.EffectType.to: IncValue(value - _value); break;
                case DataBase.EffectType.down: IncValue(-value); break;
                case DataBase.EffectType.maxLimit: IncMax(value); break;
                case DataBase.EffectType.minLimit: IncMin(value); break;
                default: IncValue(value); break;
            }
        }

		private bool InRange(int value, int a, int b)
		{
            return a <= value && value <= b;
        }

        /// <summary>
        /// Leaving a named range sends its name with ".off", entering one sends it with ".on".
        /// </summary>
        private void RefreshCurrentState()
        {
            // When ranges overlap, the first matching range wins. When none matches, the state is
            // null.
            var state = _states?.FirstOrDefault(s => InRange(_value, s.Min, s.Max));
            // This is a reference comparison, so no message is sent while the value stays inside
            // the same range.
            if (state == CurrentState)
                return;
            if (CurrentState != null)
                SendChangeState(CurrentState, DataBase.EffectsData.OFF);
            CurrentState = state;
            if (state != null)
                SendChangeState(state, DataBase.EffectsData.ON);
        }

		private void SendChangeState(IMinMax state, string ending)
		{
            _onChangeState?.Invoke(state.Name + ending);
        }

		public void Listen(Action<int, int, int> onChange)
        {
            _onChange = onChange;
        }

        public void Unlisten()
        {
            _onChange = null;
        }
    }
	public class Interval : IMinMax
	{
		public string Name { get; private set; }
		public int Max { get; protected set; }
		public int Min { get; protected set; }

		public Interval(string name, int min, int max)
		{
			Name = name;
			Min = min;
			Max = max;
		}
	}
}
