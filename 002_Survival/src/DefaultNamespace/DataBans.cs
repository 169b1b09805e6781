/*
 * Holds a box's center, size and direction, plus a readonly distance and a readonly cast flag.
 */
using Il2CppDummyDll;
using UnityEngine;
namespace DefaultNamespace
{
    public class DataBans
    {
        public Vector3 Center;
        public Vector3 Size;
        public Vector3 Direction;
        public readonly float Distance;
        public readonly bool IsCast;
    }
}
