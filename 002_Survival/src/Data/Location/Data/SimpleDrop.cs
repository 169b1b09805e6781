/*
 * Serializable pair of a drop uid and a quantity; nothing here bounds the quantity, so zero or
 * negative values pass.
 */
using System;

namespace Data.Location.Data
{
    [System.Serializable]
    [Il2CppDummyDll.Token(Token = "0x200019F")]
    public class SimpleDrop
    {
        [Il2CppDummyDll.Token(Token = "0x40007CC")][Il2CppDummyDll.FieldOffset(Offset = "0x10")]
        public string DropUid;
        [Il2CppDummyDll.Token(Token = "0x40007CD")][Il2CppDummyDll.FieldOffset(Offset = "0x18")]
        public int Quantity;
    }
}
