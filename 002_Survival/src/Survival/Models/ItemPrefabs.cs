/*
 * Finds a prefab's GameObject by uid in a serialized array.
 */
using System;
using UnityEngine;

namespace Survival.Models
{
    [CreateAssetMenu(menuName = ApplicationModel.APP_NAME + "/Prefab", fileName = "prefab")]
    public partial class ItemPrefabs : ScriptableObject, IPrefabProvider
    {
        [SerializeField]
        public Prefab[] _icons;

        public GameObject Get(string uid)
        {
            // Array.Find returns null when no uid matches, and reading gameObject then throws.
            return Array.Find(_icons, element => (element.Uid == uid)).gameObject;
        }

        [Serializable]
        public partial class Prefab
        {
            public string Uid;
            
        }
    }
}
