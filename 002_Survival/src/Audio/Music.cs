using System;
using System.Collections.Generic;
using UnityEngine;

namespace Audio
{
    /// <summary>
    /// Music configuration asset, created from the Unity editor asset menu.
    /// </summary>
    [Il2CppDummyDll.Token(Token = "0x20000C3")][Il2CppDummyDll.Attribute(Name = "CreateAssetMenuAttribute", RVA = "0xB20BA4", Offset = "0xB20BA4")]
    public class Music : ScriptableObject
    {
        [Il2CppDummyDll.Token(Token = "0x4000396")][Il2CppDummyDll.FieldOffset(Offset = "0x18")]
        public List<MusicValue> List;
    }

    /// <summary>
    /// One playlist entry. Field names are serialized keys in the asset.
    /// </summary>
    [Serializable]
    [Il2CppDummyDll.Token(Token = "0x20000C4")]
    public class MusicValue
    {
        [Il2CppDummyDll.Token(Token = "0x4000397")][Il2CppDummyDll.FieldOffset(Offset = "0x10")]
        public Other.MusicType MusicType;
        /// <summary>
        /// Delay, Pause and Duration are floats whose units this type does not define.
        /// </summary>
        [Il2CppDummyDll.Token(Token = "0x4000398")][Il2CppDummyDll.FieldOffset(Offset = "0x14")]
        public float Delay;
        [Il2CppDummyDll.Token(Token = "0x4000399")][Il2CppDummyDll.FieldOffset(Offset = "0x18")]
        public float Pause;
        [Il2CppDummyDll.Token(Token = "0x400039A")][Il2CppDummyDll.FieldOffset(Offset = "0x1C")]
        public float Duration;
        [Il2CppDummyDll.Token(Token = "0x400039B")][Il2CppDummyDll.FieldOffset(Offset = "0x20")]
        public bool Loop;
        /// <summary>
        /// The OnRaft flag is stored per entry.
        /// </summary>
        [Il2CppDummyDll.Token(Token = "0x400039C")][Il2CppDummyDll.FieldOffset(Offset = "0x21")]
        public bool OnRaft;
        /// <summary>
        /// Clips are referenced by name string, not by asset reference.
        /// </summary>
        [Il2CppDummyDll.Token(Token = "0x400039D")][Il2CppDummyDll.FieldOffset(Offset = "0x28")]
        public List<string> Clips;

        /// <summary>
        /// The clip picked for this entry (loaded on first play), where it starts, how long before its
        /// end the next one fades in, whether it cuts in at once, and whether it is stopping now.
        /// </summary>
        [NonSerialized]
        public AudioClip Clip;
        public float PlayTime;
        public float DeltaFadingNext;
        public bool IsImportant;
        [NonSerialized]
        public bool Stopping;
    }
}
