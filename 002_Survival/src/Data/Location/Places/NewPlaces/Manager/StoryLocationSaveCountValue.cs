/*
 * Serializable pair of a story location's Uid and its saved Index.
 */
using System;
using Il2CppDummyDll;
namespace Data.Location.Places.NewPlaces.Manager
{
    [Serializable]
    public class StoryLocationSaveCountValue
    {
        public string Uid;
        public int Index;
    }
}
