/*
 * Asset listing prop prefabs; Get returns the first prefab whose name matches exactly, or null
 * when none does.
 */
using System.Collections.Generic;
using UnityEngine;

namespace DefaultNamespace.Helpers
{
    [CreateAssetMenu(fileName = "PropPrefabsDataForLocations", menuName = "Prefabs/Data/PropPrefabsDataForLocations", order = 1)]
    public class PropPrefabsDataForLocations : ScriptableObject
    {
        [SerializeField] private List<GameObject> _prefabs;
        
        public GameObject Get(string name) => _prefabs.Find(x => x.name == name);
    }
}
