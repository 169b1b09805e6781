using System;
using System.Collections.Generic;

namespace Survival.Signals
{
    /// <summary>
    /// A characteristic (by name) changed by an amount.
    /// </summary>
    public class CharacteristicChanged : Signal<string, float>
    {
        private readonly Dictionary<Action<string>, Action<string, float>> _byName = new Dictionary<Action<string>, Action<string, float>>();

        /// <summary>
        /// The name of each characteristic that changes.
        /// </summary>
        public event Action<string> OnCharacteristicChanged
        {
            add => Listen(_byName[value] = (name, _) => value(name));
            remove
            {
                if (_byName.Remove(value, out var listener))
                    Unlisten(listener);
            }
        }

        /// <summary>
        /// Where the characteristics that close things stand.
        /// </summary>
        public CharacteristicsClosing CharacteristicsClosing { get; } = new CharacteristicsClosing();

        /// <summary>
        /// Starts the effect of the change (its name with ".on"), with the value as its coefficient.
        /// </summary>
        public void Summ(float value, TypeCharacteristicChange type) => Invoke(type + Survival.Scales.DataBase.EffectsData.ON, value);

        private readonly Dictionary<string, float> _values = new Dictionary<string, float>();

        public CharacteristicChanged() => Listen((name, value) => _values[name] = value);

        /// <summary>
        /// The last value heard for the characteristic (1, the neutral level, when none was).
        /// </summary>
        public Level Get(string uid) => new Level { Current = _values.GetValueOrDefault(uid, 1f) };

        public class Level
        {
            public float Current;
            public float Percent => Current;
        }
    }
}
