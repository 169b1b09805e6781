/*
 * Serializable link from a uid to a weapon prefab.
 */
using System;
using UnityEngine;

namespace DefaultNamespace.Bots
{
    [Serializable]
    public class EquipWeaponPrefab
    {
        public string Uid;
        public GameObject WeaponPrefab;
    }
}
