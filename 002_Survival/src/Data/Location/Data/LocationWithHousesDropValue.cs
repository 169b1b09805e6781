/*
 * Serializable record that links a location name to the HouseDropValue list setting each house
 * type's drops there.
 */
using System;
using System.Collections.Generic;
using Data.Location.Data;

namespace Data.Location.Data
{
    [System.Serializable]
    [Il2CppDummyDll.Token(Token = "0x200019E")]
    public class LocationWithHousesDropValue
    {
        [Il2CppDummyDll.Token(Token = "0x40007CA")][Il2CppDummyDll.FieldOffset(Offset = "0x10")]
        public string LocationName;
        [Il2CppDummyDll.Token(Token = "0x40007CB")][Il2CppDummyDll.FieldOffset(Offset = "0x18")]
        public List<HouseDropValue> Houses;
    }
}
