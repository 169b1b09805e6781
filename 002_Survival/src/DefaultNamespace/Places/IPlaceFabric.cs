/*
 * Creates places by uid at a position, with a callback that receives the object, and destroys them
 * by uid.
 */
using System;
using UnityEngine;

namespace DefaultNamespace.Places
{
    public interface IPlaceFabric
    {
        public void Create(string uid, Vector3 position, Action<GameObject> onCreate, bool createInGameProcess);
        public void Destroy(string uid);
        public float GetCorrectDistanceFromSizeLastLocations();
    }
}
