/*
 * Serializable record holding a string and an array of CellData; both are null until they are set.
 */
using System;

namespace Containers.Models
{
    [System.Serializable]
    [Il2CppDummyDll.Token(Token = "0x200028E")]
    public class StorageJson
    {
        [Il2CppDummyDll.Token(Token = "0x4000C6A")][Il2CppDummyDll.FieldOffset(Offset = "0x10")]
        public string U;
        [Il2CppDummyDll.Token(Token = "0x4000C6B")][Il2CppDummyDll.FieldOffset(Offset = "0x18")]
        public CellData[] C;
    }
}
