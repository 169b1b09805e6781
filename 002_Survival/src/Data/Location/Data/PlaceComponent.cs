using DefaultNamespace.Places.NewPlaces.Data;
using UnityEngine;

namespace Data.Location.Data
{
    /// <summary>
    /// Placement data attached to a scene object.
    /// </summary>
    [Il2CppDummyDll.Token(Token = "0x20001A0")]
    public class PlaceComponent : MonoBehaviour
    {
        [Il2CppDummyDll.Token(Token = "0x40007CE")][Il2CppDummyDll.FieldOffset(Offset = "0x18")]
        public float ShiftZ;
        [Il2CppDummyDll.Token(Token = "0x40007CF")][Il2CppDummyDll.FieldOffset(Offset = "0x1C")]
        public SideType Side;
        /// <summary>
        /// IsEstablished is hidden in the Inspector, but Unity still serializes it because it is
        /// public.
        /// </summary>
        [Il2CppDummyDll.Token(Token = "0x40007D0")][Il2CppDummyDll.FieldOffset(Offset = "0x20")][HideInInspector]
        public bool IsEstablished;
        /// <summary>
        /// A row of the places sheet: the place's uid and the name of its prefab.
        /// </summary>
        public string UID;
        public string Prefab;
    }
}
