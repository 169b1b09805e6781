/*
 * An editor asset that maps weapon uids to prefabs. GetWeapon returns the prefab of the first
 * entry with a matching Uid, or null when none matches.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DefaultNamespace.Bots {
    [CreateAssetMenu(fileName = "EquipWeaponPrefabs", menuName = "Bots/EquipWeaponPrefabs", order = 0)]
    public class EquipWeaponPrefabs : ScriptableObject {
        [SerializeField]
        private List<EquipWeaponPrefab> _prefabs;

        public GameObject GetWeapon(string uid) {
            return _prefabs.FirstOrDefault(x => x.Uid == uid)?.WeaponPrefab;
        }
    }
}
