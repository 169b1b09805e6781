using Survival.Helpers;
using Survival.Scales.DataBase;
using Survival.Scales.Interfaces;
using System;
using Survival.Scales.Characteristics;

namespace Survival.Scales
{
    public class CharacteristicFabric
    {
        /// <summary>
        /// A characteristic without a range is a plain 0/1 value; any other is a scale whose named
        /// ranges report their changes to OnChanged.
        /// </summary>
        public ICharacteristic Create(CharacteristicData data, Action<string> OnChanged)
        {
            if (data.NotRange)
                return new CharacteristicValue(data.Uid, data.Value);

            return new CharacteristicScale(data, OnChanged);
        }
    }
}
