/*
 * Serializable story location entry: uid, repeat count, distance to the next location, and start
 * and end condition strings.
 */
using System;

namespace DefaultNamespace.Places.NewPlaces.Data
{
    [Serializable]
    public class NewStoryLocationValue
    {
        public string Uid;
        public int RepeatCount;
        public int NextLocationDistance;
        public string StartCondition;
        public string EndCondition;
    }
}
