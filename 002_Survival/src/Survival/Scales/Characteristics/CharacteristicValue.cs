/*
 * A two-valued characteristic held at 0 or 1. It applies effect changes by clamping and notifies a
 * single listener. It has no named states, so CurrentState is always null.
 */
using System;
using Survival.Scales.Interfaces;

namespace Survival.Scales.Characteristics
{
    [Serializable]
    public class CharacteristicValue : ICharacteristic, IMinMax
    {
        private Action<int, int, int> _onChange;

        public string Name { get; private set; }
        public int Max => 1;
        public int Min => 0;
        public int Value { get; private set; }
        public Interval CurrentState => null;

        public CharacteristicValue(string name, int value)
        {
            Name = name;
            Value = Math.Clamp(value, Min, Max);
        }

        private void IncValue(int increment)
        {
            Value = Math.Clamp(Value + increment, Min, Max);
            _onChange?.Invoke(Value, Min, Max);
        }

        public void Change(ChangesData data)
        {
            switch (data.Type)
            {
                // The target becomes a step that is then clamped. Setting 5 from 0 gives
                // IncValue(5), which yields 1.
                case DataBase.EffectType.to: IncValue(data.Value - Value); break;
                case DataBase.EffectType.down: IncValue(-data.Value); break;
                // Every other effect type, including the limit types, simply adds data.Value,
                // because Min and Max are fixed.
                default: IncValue(data.Value); break;
            }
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
}
