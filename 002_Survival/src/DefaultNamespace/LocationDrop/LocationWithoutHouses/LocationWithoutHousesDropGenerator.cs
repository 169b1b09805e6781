/*
 * Drop generator for locations without houses, built on BaseDropGenerator; Generate takes a
 * location, its unique key and a HouseDropValue.
 */
using Data.Location.Data;
using UnityEngine;

namespace DefaultNamespace.LocationDrop.LocationWithoutHouses
{
    public class LocationWithoutHousesDropGenerator : BaseDropGenerator 
    {
        public void Generate(GameObject location, string unique, HouseDropValue value)
        {
        }

        private void GenerateNew(GameObject location, string unique, HouseDropValue houseData)
        {
            
        }
    }
}
