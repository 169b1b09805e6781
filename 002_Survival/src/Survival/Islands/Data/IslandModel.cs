/*
 * Serializable save record for one island on the map: its index, type, position, enemies, drop
 * containers, trash and movement state, with a description for display.
 */
using System;
using System.Collections.Generic;
using DropContainers;
using Survival.Ai.Enemy.Models;
using DefaultNamespace.Survival.Islands;
using UnityEngine;
using Random = System.Random;
using Vector3 = UnityEngine.Vector3;

namespace Survival.Islands.Data
{
    [Serializable]
    public class IslandModel
    {
        public Index Index;
        public string id;
        public IslandTypes IslandType;
        public Vector3 Position;
        public List<EnemyIndex> Enemies;
        public List<DropContainersForIsland> Containers;
        public List<TrashForIsland> Trash;
        public int TimerId;
        public bool InMoving;
        /// <summary>
        /// The prefab the island is made from (not saved: it comes from the island's type).
        /// </summary>
        [NonSerialized] public GameObject islandGameObjectSource;

        public string GetDescription()
        {
            // Shows one-based numbers: Index (0, 2) reads "Archipelago : 1" and "Island : 3"; a
            // tutorial-type island reads just "Tutorial", whatever its index.
            return IslandType == IslandTypes.Tutorial ? "Tutorial" : $"Archipelago : {Index.Archipelago + 1}\nIsland : {Index.Island + 1}";
        }
    }
}
