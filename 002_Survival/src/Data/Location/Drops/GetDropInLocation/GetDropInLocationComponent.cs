/*
 * Logs how many descendants of each house under this object have each vegetable drop uid in their
 * name. Count snapshots all descendants, inactive ones included, then picks houses by the first
 * configured house name and counts drops by substring match.
 */
using System;
using System.Collections.Generic;
using Data.Location.Data;
using UnityEngine;

namespace Data.Location.Drops.GetDropInLocation
{
    public class GetDropInLocationComponent : MonoBehaviour
    {
        [SerializeField] private LocationDropData _dropData;
        
        private List<Transform> _allChildren;

        public void Count()
        {
            _allChildren = new List<Transform>(GetComponentsInChildren<Transform>(true));

            // Only the first configured house name is searched, and an empty name list makes the
            // indexer throw.
            foreach (var house in FindHouses(_dropData.GetHouseNames()[0]))
            {
                Debug.Log(house.name);
                foreach (var uid in _dropData.GetUniqueDropByType(LocationHouseType.Vegetable))
                    Debug.Log($"{uid} {CountDrop(house, uid)}");
            }
        }

        private int CountDrop(Transform house, string dropName)
        {
            var result = 0;

            // The house's own Transform is in this array too, so its name is counted when it
            // contains the uid.
            var children = house.GetComponentsInChildren<Transform>(true);
            foreach (var child in children)
                if (child.name.Contains(dropName))
                    result++;

            return result;
        }

        private List<Transform> FindHouses(string house)
        {
            var result = new List<Transform>();
            foreach (var child in _allChildren)
                if (child.name.Contains(house) && 
                    !child.name.Contains("Pipe") &&
                    !child.name.Contains("Pivot")) result.Add(child);
            return result;
        }
    }
}
