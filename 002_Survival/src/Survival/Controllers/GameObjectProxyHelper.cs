using System;
using UnityEngine;
using Zenject;

namespace Survival.Controllers
{
    /// <summary>
    /// Makes the game's spawned objects through the container and tells who listens that one was built.
    /// </summary>
    public static class GameObjectProxyHelper
    {
        public static event Action<GameObject> Builded;

        public static GameObject Instantiate(GameObject prefab, DiContainer di)
        {
            var instance = di.InstantiatePrefab(prefab, null);
            Builded?.Invoke(instance);
            return instance;
        }
    }
}
