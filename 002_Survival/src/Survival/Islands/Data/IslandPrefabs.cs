/*
 * Asset that maps each island type to its view prefab, load path and picture, and turns trophy ids
 * into items. Code gets it by injection or through Instance, which loads it from Resources under
 * its class name once and keeps it. GetBy also needs the injected islands system to find the
 * island's type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Things.Models;
using UnityEngine;

namespace Survival.Islands.Data
{
    [CreateAssetMenu]
    public class IslandPrefabs : ScriptableObject
    {
        [SerializeField] Items _items;

        [SerializeField] IslandResource[] _resource;

        public IslandResource GetIsland(IslandTypes type)
        {
            // First throws when no resource is set up for the type; GetBy is the form that
            // tolerates a missing one.
            return _resource.First(x => x.Type == type);
        }

        public string GetPath(IslandResource island)
        {
            return island.IslandPath;
        }

        public Item[] GetItems(List<string> trophies)
        {
            // Keeps the trophies' order and count, one GetItemForId result per id.
            return Array.ConvertAll(trophies.ToArray(), _items.GetItemForId);
        }

        public string GetPicture(IslandTypes type)
        {
            var result = GetIsland(type);
            return result.Picture;
        }

        private static IslandPrefabs _instance;

        /// <summary>
        /// The loaded asset, for code that is not injected.
        /// </summary>
        public static IslandPrefabs Instance => _instance != null ? _instance : _instance = Resources.Load<IslandPrefabs>(nameof(IslandPrefabs));

        [Zenject.Inject] private Survival.GlobalMap.Data.IslandsSystem _islandsSystem;

        /// <summary>
        /// The resource of the island's type on the map (a blank one, with no picture, when none is set up).
        /// </summary>
        public IslandResource GetBy(Index index)
        {
            // An index with no island on the map falls back to the default island type.
            var type = _islandsSystem.GetIsland(index)?.Type ?? default;
            return _resource.FirstOrDefault(x => x.Type == type) ?? new IslandResource { Type = type };
        }

        [Serializable]
        public class IslandResource
        {
            public IslandTypes Type;
            public GameObject View;
            public string IslandPath;
            public string Picture;

            public string Icon => Picture;
        }
    }
}
