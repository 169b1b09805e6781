using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Zenject;

namespace EnvironmentMobile
{
    /// <summary>
    /// What the scene keeps ready: a pool of objects for each value of the moving environment, by its
    /// hash id, made from the value's prefab.
    /// </summary>
    public class ResourcePreload
    {
        [Inject] private EnvironmentMobileData _data;
        [Inject] private DiContainer _container;

        private Scene _scene;

        public Scene CurrentScene => _scene ??= new Scene(_data._data.ToDictionary(x => x.HashId, x => new Pool(x.Prefab, x.Uid, _container)));

        public class Scene
        {
            public readonly Dictionary<string, Pool> EnvironmentMobilePools;

            public Scene(Dictionary<string, Pool> pools)
            {
                EnvironmentMobilePools = pools;
            }
        }

        /// <summary>
        /// Gives an object put away (inactive) again, or makes a new one from the prefab; each carries
        /// its destruction state and its changer.
        /// </summary>
        public class Pool
        {
            private readonly GameObject _prefab;
            private readonly string _name;
            private readonly DiContainer _container;
            private readonly List<GameObject> _objects = new List<GameObject>();

            public Pool(GameObject prefab, string name, DiContainer container)
            {
                _prefab = prefab;
                _name = name;
                _container = container;
            }

            public GameObject Pop()
            {
                var pooled = _objects.FirstOrDefault(x => x != null && !x.activeSelf);
                if (pooled != null)
                    return pooled;
                // A value without its prefab (the art isn't here) gives a blank object.
                pooled = _prefab != null ? _container.InstantiatePrefab(_prefab, null) : new GameObject(_name);
                if (pooled.GetComponent<DestructionObject>() == null)
                    pooled.AddComponent<DestructionObject>();
                if (pooled.GetComponent<EnvironmentMobileChanger>() == null)
                    pooled.AddComponent<EnvironmentMobileChanger>();
                _objects.Add(pooled);
                return pooled;
            }
        }
    }
}
