/*
 * Serializable record for one kind of house: its LocationHouseType, the names of houses of that
 * kind, and the drop uids they can give.
 */
using System;
using System.Collections.Generic;
using Data.Location.Data;

namespace Data.Location.Data
{
    [System.Serializable]
    [Il2CppDummyDll.Token(Token = "0x200019B")]
    public class HouseValue
    {
        [Il2CppDummyDll.Token(Token = "0x40007BC")][Il2CppDummyDll.FieldOffset(Offset = "0x10")]
        public LocationHouseType HouseType;
        [Il2CppDummyDll.Token(Token = "0x40007BD")][Il2CppDummyDll.FieldOffset(Offset = "0x18")]
        public List<string> HouseNames;
        [Il2CppDummyDll.Token(Token = "0x40007BE")][Il2CppDummyDll.FieldOffset(Offset = "0x20")]
        public List<string> DropUids;
    }
}
