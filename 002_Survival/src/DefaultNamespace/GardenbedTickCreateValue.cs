/*
 * One queued creation: an object uid and the point to place it at.
 */
using Il2CppDummyDll;
using UnityEngine;
namespace DefaultNamespace
{
    public class GardenbedTickCreateValue
    {
        public string Uid;
        public Vector3 Point;
    }
}
