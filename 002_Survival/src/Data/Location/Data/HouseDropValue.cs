using System;
using System.Collections.Generic;
using Data.Location.Data;

namespace Data.Location.Data
{
    /// <summary>
    /// Loot table for one house type. UniqueQuantity is kept separate from the SimpleDrop list.
    /// </summary>
    [System.Serializable]
    [Il2CppDummyDll.Token(Token = "0x200019A")]
    public class HouseDropValue
    {
        [Il2CppDummyDll.Token(Token = "0x40007B9")][Il2CppDummyDll.FieldOffset(Offset = "0x10")]
        public LocationHouseType HouseType;
        [Il2CppDummyDll.Token(Token = "0x40007BA")][Il2CppDummyDll.FieldOffset(Offset = "0x14")]
        public int UniqueQuantity;
        [Il2CppDummyDll.Token(Token = "0x40007BB")][Il2CppDummyDll.FieldOffset(Offset = "0x18")]
        public List<SimpleDrop> SimpleDrop;

        /// <summary>
        /// The unique drop's table: each item with the kinds of house it may lie in.
        /// </summary>
        public List<HouseDropItem> DropTable;

        /// <summary>
        /// How many unique drops the house takes at the player's power (1 gives the plain quantity).
        /// </summary>
        public int NeedForPowerMultiply(float power) => UnityEngine.Mathf.RoundToInt(UniqueQuantity * power);
    }

    [System.Serializable]
    public class HouseDropItem
    {
        public string Item;
        public List<LocationHouseType> Types;
    }
}
