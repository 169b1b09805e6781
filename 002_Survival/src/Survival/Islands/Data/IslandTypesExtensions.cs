using UnityEngine;

namespace Survival.Islands.Data
{
    public static class IslandTypesExtensions
    {
        /// <summary>
        /// The prefab islands of the type are made from.
        /// </summary>
        public static GameObject GetGameObject(this IslandTypes type) => IslandPrefabs.Instance.GetIsland(type).View;
    }
}
