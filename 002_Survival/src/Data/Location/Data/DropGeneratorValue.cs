using System;

namespace Data.Location.Data
{
    /// <summary>
    /// Per-location loot limits, keyed by LocationUid.
    /// </summary>
    [System.Serializable]
    [Il2CppDummyDll.Token(Token = "0x2000198")]
    public class DropGeneratorValue
    {
        [Il2CppDummyDll.Token(Token = "0x40007B4")][Il2CppDummyDll.FieldOffset(Offset = "0x10")]
        public string LocationUid;
        /// <summary>
        /// MaxDropContainers and MaxDropInHouse are separate caps.
        /// </summary>
        [Il2CppDummyDll.Token(Token = "0x40007B5")][Il2CppDummyDll.FieldOffset(Offset = "0x18")]
        public int MaxDropContainers;
        [Il2CppDummyDll.Token(Token = "0x40007B6")][Il2CppDummyDll.FieldOffset(Offset = "0x1C")]
        public int MaxDropInHouse;
        /// <summary>
        /// How many drop points at most make one group, of which a random number get a drop.
        /// </summary>
        public int MaxInGroup;
    }
}
