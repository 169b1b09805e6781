using UnityEngine;

namespace Survival.Ai.Spider
{
    public static class Instance
    {
        /// <summary>
        /// A copy of the prefab in the scene, at the position.
        /// </summary>
        public static GameObject Go(GameObject prefab, Vector3 position) => Object.Instantiate(prefab, position, Quaternion.identity);
    }
}
