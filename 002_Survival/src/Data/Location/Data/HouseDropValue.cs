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
    }
}
