/*
 * Serializable group of locations of one type, with the chance of picking that type.
 */
using System;
using System.Collections.Generic;

namespace DefaultNamespace.Places.NewPlaces.Data
{
    [Serializable]
    public class NewLocationTypeValue
    {
        public NewLocationsType Type;
        public int TypeChance;
        public List<NewLocationValue> Locations;
    }
}
