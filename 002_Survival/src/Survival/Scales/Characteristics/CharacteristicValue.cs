using System;
using Survival.Scales.Interfaces;

namespace Survival.Scales.Characteristics
{
    [Serializable]
    public class CharacteristicValue : ICharacteristic, IMinMax
    {
        /// <summary>
        /// One callback slot, which takes three int arguments.
        /// </summary>
        private Action<int, int, int> _onChange;

        public string Name { get; private set; }
        public int Max => 1;
        public int Min => 0;
        public int Value { get; private set; }
        /// <summary>
        /// Fixed bounds of 0 to 1, and this type has no named states, so CurrentState is null.
        /// </summary>
        public Interval CurrentState => null;

        private void IncValue(int increment)
        {
            return;
        }

        public void Change(ChangesData data)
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
}
