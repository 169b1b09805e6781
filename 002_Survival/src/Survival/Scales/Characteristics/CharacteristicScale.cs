using System;
using Survival.Scales.Interfaces;

namespace Survival.Scales.Characteristics
{
    /// <summary>
    /// The scale is itself an Interval, so its own Min and Max bound the value, while _states holds
    /// further named Interval ranges.
    /// </summary>
    [Serializable]
    public class CharacteristicScale : Interval, ICharacteristic
    {
        private int _value;
        private bool _loop;

        /// <summary>
        /// Value listeners take three ints; state listeners below take a string instead.
        /// </summary>
        private Action<int, int, int> _onChange;
        private readonly Interval[] _states = null;
        private Action<string> _onChangeState;

        public int Value { get => _value; private set => _value = value; }
        public Interval CurrentState { get; private set; }

        public void Initialize(int value)
        {
            return;
        }

        private void IncValue(int increment)
        {
            return;
        }

        private void IncValue(int increment, int min, int max)
        {
            return;
        }

        private void IncMax(int increment)
        {
            return;
        }

        private void IncMin(int increment)
        {
            return;
        }

        public void Change(ChangesData data)
        {
            return;
        }

		private bool InRange(int value, int a, int b)
		{
            return true;
        }

        private void RefreshCurrentState()
        {
            return;
        }

		/// <summary>
		/// Called with an ending string so a state name can be combined with it before reaching
		/// _onChangeState.
		/// </summary>
		private void SendChangeState(IMinMax state, string ending)
		{
            return;
        }

		public void Listen(Action<int, int, int> onChange)
        {
            return;
        }

        public void Unlisten()
        {
            return;
        }
    }
	/// <summary>
	/// Min and Max have protected setters, so only subclasses such as CharacteristicScale can move
	/// the bounds.
	/// </summary>
	public class Interval : IMinMax
	{
		public string Name { get; private set; }
		public int Max { get; protected set; }
		public int Min { get; protected set; }
	}
}
