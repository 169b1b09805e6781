using System;
using System.Linq;

namespace Boxes
{
    /// <summary>
    /// Per-box cost table keyed by Uid.
    /// </summary>
    [System.Serializable]
    [Il2CppDummyDll.Token(Token = "0x20002C5")]
    public class BoxSetting
    {
        [Il2CppDummyDll.Token(Token = "0x4000D84")][Il2CppDummyDll.FieldOffset(Offset = "0x10")]
        public string Uid;
        /// <summary>
        /// Costs is an array that can hold more than one cost for the same box.
        /// </summary>
        [Il2CppDummyDll.Token(Token = "0x4000D85")][Il2CppDummyDll.FieldOffset(Offset = "0x18")]
        public int[] Costs;

        /// <summary>
        /// The dublons the next opening costs, and how many openings beyond the free one the costs allow.
        /// </summary>
        public int Dublons => Costs?.FirstOrDefault() ?? 0;

        public int AgainCount => Costs?.Length ?? 0;
    }
}
