using Survival.Helpers;
using Survival.Scales.DataBase;
using Survival.Scales.Interfaces;
using System;

namespace Survival.Scales
{
    public class CharacteristicFabric
    {
        /// <summary>
        /// Returns null for every input, so callers get no characteristic from it.
        /// </summary>
        public ICharacteristic Create(CharacteristicData data, Action<string> OnChanged)
        {
            return null;
        }
    }
}
