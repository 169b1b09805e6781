/*
 * Fills the drop of two buildings in a location, one for the Chest type and one for Grave, from
 * per-type drop tables. Generate sets transform to the location first, because the drop id is
 * built from its name. The buildings are the BUILDS children whose indices LocationDropGenerator
 * marks. Each type takes the first building with a matching drop subtype, or else a random one, so
 * both types can land on the same building; in that case the Grave pass clears the Chest drop.
 */
using System.Collections.Generic;
using Data.Location.Data;
using DefaultNamespace.Places.NewPlaces;
using UnityEngine;
using Random = UnityEngine.Random;

namespace DefaultNamespace.LocationDrop.LocationWithHouses
{
    public class LocationWithHousesDropGenerator : BaseDropGenerator
    {
        public void Generate(GameObject location, string unique, LocationWithHousesDropValue dropData)
        {
            transform = location.transform;
            GenerateNew(location, unique, dropData);
        }

        private void GenerateNew(GameObject location, string unique, LocationWithHousesDropValue dropData)
        {
            var houses = FindHouses(location);
            // No marked buildings means no drop at all.
            if (houses.Count == 0) return;

            var house = FindRightHouse(houses, LocationHouseType.Chest);
            CreateHouseDrop(unique, dropData, house, LocationHouseType.Chest);
            
            house = FindRightHouse(houses, LocationHouseType.Grave);
            CreateHouseDrop(unique, dropData, house, LocationHouseType.Grave);
        }

        private void CreateHouseDrop(string locationUnique, LocationWithHousesDropValue data, GameObject house, LocationHouseType type)
        {
            // A missing table entry gives null, which yields an empty list and, for Chest, the
            // fallback items.
            var houseDropData = data.Houses.Find(x => x.HouseType == type);
            var dropList = GetDropForCreate(houseDropData, type);

            // Both buildings get the same id; with unique 42 and a location named Town, it is
            // 42_Town.
            var id = locationUnique + "_" + transform.name;
            var dropGenerator = house.GetComponentInChildren<IDropGenerator>();
            // The old drop is cleared before the new list is added, and RegenerateAction is then
            // invoked when set.
            dropGenerator.Generated = true;
            dropGenerator.ClearDrop();
            dropGenerator.AddDrop(id, dropList);
            dropGenerator.RegenerateAction?.Invoke();
        }

        private List<string> GetDropForCreate(HouseDropValue value, LocationHouseType type)
        {
            List<string> drop = new List<string>();
            if (value == null) return drop;

            // The cast happens before the division, so Luck 25 passes 0.5 and Luck 50 passes 1.
            var dropCount = value.NeedForPowerMultiply((float) StatAttributes.Luck / 50);
            for (int i = 0; i < dropCount; i++)
            {
                // Draws with replacement. A drawn entry adds its item once, and only if its Types
                // include this building's type, so draws for other types add nothing.
                var item = value.DropTable[Random.Range(0, value.DropTable.Count)];
                foreach (var itemType in item.Types)
                {
                    if (itemType == type)
                    {
                        drop.Add(item.Item);
                        break;
                    }
                }
            }
            
            // An empty Chest always receives the two fallback items.
            if (type == LocationHouseType.Chest && drop.Count == 0)
            {
                Debug.Log("Create Chest");
                drop.Add("WheatSeed");
                drop.Add("Sunflower");
            }

            // More than three items are cut down by removing random entries until three remain.
            while (drop.Count > 3)
            {
                drop.RemoveAt(Random.Range(0, drop.Count));
            }

            Debug.Log("Drop count: " + drop.Count);
            return drop;
        }

        private GameObject FindRightHouse(List<GameObject> houses, LocationHouseType houseHouseType)
        {
            foreach (var house in houses)
            {
                var dropGenerator = house.GetComponentInChildren<IDropGenerator>();
                var type = (LocationHouseType) dropGenerator.DropSubType;
                if (type == houseHouseType) return house;
            }

            // Fallback when no building has a matching drop subtype.
            return houses[Random.Range(0, houses.Count)];
        }

        private List<GameObject> FindHouses(GameObject location)
        {
            var dropGenerator = location.GetComponent<LocationDropGenerator>();
            var marked = dropGenerator.MarkedBuildings;
            
            List<GameObject> all = new List<GameObject>();
            for (int i = 0; i < marked.Count; i++)
            {
                // The location needs a BUILDS child, and each marked value must be a valid index
                // among its children.
                var child = location.transform.Find("BUILDS").GetChild(marked[i]);
                all.Add(child.gameObject);
            }

            Debug.Log("Houses[" + all.Count + "]");
            return all;
        }
    }
}
