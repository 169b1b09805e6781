using System.Collections.Generic;
using System.Linq;
using Survival.Scales.DataBase;
using Survival.Scales.Interfaces;
using Survival.Signals;
using Zenject;

namespace Survival.Scales
{
    /// <summary>
    /// The player's characteristics by uid, made from CharacteristicsData. A characteristic entering
    /// or leaving one of its named ranges sends the range's name with ".on" or ".off", which starts or
    /// ends the effects linked to it.
    /// </summary>
    public class CharacteristicsManager : ICharacteristicManager, IInitializable
    {
        private readonly CharacteristicsData _data;
        private readonly CharacteristicFabric _fabric;
        private readonly CharacteristicSaveLoad _saveLoad;
        private readonly CharacteristicChanged _characteristicChanged;

        private readonly Dictionary<string, ICharacteristic> _characteristics = new Dictionary<string, ICharacteristic>();

        public void Initialize()
        {
            Load();
        }

        public string GetAllInfo() =>
            string.Join("\n", _characteristics.Values.Select(c => $"{c.Name}: {c.Value} ({c.Min}..{c.Max})"));

        public ICharacteristic GetCharacteristic(string uid) => _characteristics[uid];

        public void Change(string uid, ChangesData data) => _characteristics[uid].Change(data);

        /// <summary>
        /// A uid added again is made anew with the value.
        /// </summary>
        public void AddCharacteristic(string uid, int value)
        {
            var data = _data.Get(uid).Clone();
            data.Value = value;
            _characteristics[uid] = _fabric.Create(data, OnChangeState);
        }

        public void Save() => _saveLoad.Save(_characteristics);

        /// <summary>
        /// The saved values, or the data's starting ones when nothing was saved.
        /// </summary>
        public void Load()
        {
            var saved = _saveLoad.Load();
            if (saved == null)
            {
                New();
                return;
            }

            _characteristics.Clear();
            foreach (var data in saved)
                AddCharacteristic(data.Uid, data.Value);
        }

        public void New()
        {
            _characteristics.Clear();
            foreach (var data in _data.All)
                AddCharacteristic(data.Uid, data.Value);
        }

        public int Value(CharacteristicType type) => Get(type).Value;

        public ICharacteristic Get(CharacteristicType type) => GetCharacteristic(type.ToString());

        private void OnChangeState(string signal) => _characteristicChanged.Invoke(signal, 1f);

        public float RecoveryMultiply { get; set; } = 1f;

        public float NightTimeRecoveryMultiply { get; set; } = 1f;

        /// <summary>
        /// How far each characteristic is from its maximum.
        /// </summary>
        public Dictionary<string, int> ChangeCharacteristics() => _characteristics.ToDictionary(c => c.Key, c => c.Value.Max - c.Value.Value);
    }
}
