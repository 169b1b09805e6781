/*
 * Supplies the construction prefab GameObject for a given uid.
 */
using Il2CppDummyDll;
using UnityEngine;
namespace DefaultNamespace
{
    public interface IConstructionSource
    {
        GameObject GetConstructionPrefab(string uid);
    }
}
