/*
 * Serializable save record of new-place creation: id lists for ordinary, planned and story places,
 * per-story index counters, the last location and a creation count.
 */
using System;
using System.Collections.Generic;
using Il2CppDummyDll;
namespace Data.Location.Places.NewPlaces.Manager
{
    [Serializable]
    public class NewPlaceCreatedListSaveValue
    {
        public List<string> OrdinaryAlreadyCreated;
        public List<string> OrdinaryPermitted;
        public List<string> Planned;
        public List<string> PlannedCreated;
        public List<string> StoryForeverCompleted;
        public List<StoryLocationSaveCountValue> StoryCount;
        public string LastLocation;
        public int CountCreated;
    }
}
