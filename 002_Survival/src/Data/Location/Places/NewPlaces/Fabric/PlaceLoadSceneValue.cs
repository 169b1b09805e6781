/*
 * Carries what is needed to create a place: its uid, a position, whether that position is
 * corrected, and an OnCreate callback that receives the created GameObject. The callback field is
 * null unless assigned.
 */
using System;
using UnityEngine;

namespace Data.Location.Places.NewPlaces.Fabric
{
    [Il2CppDummyDll.Token(Token = "0x2000194")]
    public class PlaceLoadSceneValue
    {
        [Il2CppDummyDll.Token(Token = "0x40007AD")][Il2CppDummyDll.FieldOffset(Offset = "0x10")]
        public string Uid;
        [Il2CppDummyDll.Token(Token = "0x40007AE")][Il2CppDummyDll.FieldOffset(Offset = "0x18")]
        public Vector3 Position;
        [Il2CppDummyDll.Token(Token = "0x40007AF")][Il2CppDummyDll.FieldOffset(Offset = "0x24")]
        public bool WithCorrectPosition;
        [Il2CppDummyDll.Token(Token = "0x40007B0")][Il2CppDummyDll.FieldOffset(Offset = "0x28")]
        public Action<GameObject> OnCreate;
    }
}
