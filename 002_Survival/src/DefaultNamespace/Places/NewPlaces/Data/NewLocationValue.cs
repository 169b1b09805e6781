/*
 * Serializable settings for one location: uid, spawn and repeat chances, distance to the next
 * location and a condition string.
 */
using System;

namespace DefaultNamespace.Places.NewPlaces.Data
{
    [Serializable]
    public class NewLocationValue
    {
        public string Uid;
        public int SpawnChance;
        public int RepeatChance;
        public int NextLocationDistance;
        public string Condition;
    }
}
