/*
 * Serialized drop tables for locations: prefab names with their drop uids, house types with house
 * names and drops, per-location drop values and a plain list of house names. Every getter scans
 * its list linearly, and a house type or prefab name with no entry yields a new empty list rather
 * than null.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Serialization;

namespace Data.Location.Data
{
    [CreateAssetMenu(fileName = "LocationDropData", menuName = "Data/LocationDropData")]
    public class LocationDropData : Survival.Models.DownloadableScriptableObject
    {
        [FormerlySerializedAs("_prefabs")]
        [SerializeField] private List<DropPrefabs> _prefabs;

        [FormerlySerializedAs("_houses")]
        [SerializeField] private List<HouseValue> _houses;

        [FormerlySerializedAs("_data")]
        [SerializeField] private List<LocationWithHousesDropValue> _data;

        [FormerlySerializedAs("_houseNames")]
        [SerializeField] private List<string> _houseNames;

        public LocationWithHousesDropValue Get(string location) => _data.Find(x => x.LocationName == location);

        /// <summary>
        /// Returns the serialized list itself, so changes a caller makes alter this asset's list in
        /// memory.
        /// </summary>
        public List<string> GetHouseNames() => _houseNames;

        public List<string> GetNeedHousesByType(LocationHouseType type)
        {
            var house = _houses.Find(x => x.HouseType == type);
            return house == null ? new List<string>() : house.HouseNames;
        }

        public List<string> GetUniqueDropByType(LocationHouseType type)
        {
            var house = _houses.Find(x => x.HouseType == type);
            // Distinct removes repeated uids and keeps the order in which each first appears; for
            // example a, b, a gives a, b.
            return house == null ? new List<string>() : house.DropUids.Distinct().ToList();
        }

        public List<string> GetRightNamesGameObjectsForDrop(string drop)
        {
            // This is an exact name match, and only the first prefab with that name is used.
            foreach (var prefab in _prefabs)
                if (prefab.PrefabName == drop)
                    return prefab.DropUids;

            return new List<string>();
        }

        public List<string> GetDropNames()
        {
            var result = new List<string>();
            foreach (var prefab in _prefabs)
                result.Add(prefab.PrefabName);
            return result;
        }
    }
}
