using UnityEngine;

namespace BrisaFen.Editor.Prefabs.Extensions
{
    public static class PrefabExtensions
    {
        /// <summary>
        /// The number of Prefab components on this object; one is expected.
        /// </summary>
        public static int CountPrefabInstances(this GameObject gameObject)
        {
            return gameObject.GetComponents<Prefab>().Length;
        }

        /// <summary>
        /// True for an instance of a prefab asset: its asset is known and is another object than
        /// this one.
        /// </summary>
        public static bool IsAssetInstance(this Prefab prefab)
        {
            var asset = prefab.Asset;
            return asset != null && asset != prefab.CachedGameObject;
        }
    }
}
