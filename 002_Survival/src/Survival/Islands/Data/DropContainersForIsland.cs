using System;
using System.Collections.Generic;
using Survival.Controllers;

namespace Survival.Islands.Data
{
    /// <summary>
    /// A drop container placed on an island; Place and PrefabIndex pick its spot and model.
    /// </summary>
    [Serializable]
    public class DropContainersForIsland
    {
        public string Container;
        public int Place;
        public int PrefabIndex;
        public List<ItemForAdd> Items;
        public DropContainers.TypeDropContainers Type;
        public bool IsDoubled;
        public int Count;
        public List<DropSpawn> Spawns;

        public DropContainersForIsland()
        {
        }

        public DropContainersForIsland(string container, DropContainers.TypeDropContainers type, int count, List<DropSpawn> spawns)
        {
            Container = container;
            Type = type;
            Count = count;
            Spawns = spawns;
        }

        /// <summary>
        /// Picks the container's model from the island containers' table and its place from the spawns
        /// that come up (the first place when none does).
        /// </summary>
        public void Init(IslandDropContainers table, IslandTypes islandType)
        {
            var prefabs = table?.GetIslandContainer(Container)?.ContainerPrefabs;
            PrefabIndex = prefabs == null || prefabs.Count == 0 ? 0 : UnityEngine.Random.Range(0, prefabs.Count);
            var spawn = Spawns?.Find(s => UnityEngine.Random.value <= s.Chance);
            Place = spawn?.Point ?? 0;
        }
    }
}
