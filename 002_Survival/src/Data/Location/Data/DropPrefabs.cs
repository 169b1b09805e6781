/*
 * Serializable pairing of a prefab name with a list of drop uids; it only holds data and checks
 * neither field.
 */
using System;
using System.Collections.Generic;

namespace Data.Location.Data
{
    [System.Serializable]
    [Il2CppDummyDll.Token(Token = "0x2000199")]
    public class DropPrefabs
    {
        [Il2CppDummyDll.Token(Token = "0x40007B7")][Il2CppDummyDll.FieldOffset(Offset = "0x10")]
        public string PrefabName;
        [Il2CppDummyDll.Token(Token = "0x40007B8")][Il2CppDummyDll.FieldOffset(Offset = "0x18")]
        public List<string> DropUids;
    }
}
