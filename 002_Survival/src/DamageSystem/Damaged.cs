/*
 * Plain pair of a GameObject and a float value, with no behaviour of its own; both fields are
 * public and mutable.
 */
using System;
using UnityEngine;

namespace DamageSystem
{
    [Il2CppDummyDll.Token(Token = "0x200027E")]
    public class Damaged
    {
        [Il2CppDummyDll.Token(Token = "0x4000C3F")][Il2CppDummyDll.FieldOffset(Offset = "0x10")]
        public GameObject Object;
        [Il2CppDummyDll.Token(Token = "0x4000C40")][Il2CppDummyDll.FieldOffset(Offset = "0x18")]
        public float Value;
    }
}
