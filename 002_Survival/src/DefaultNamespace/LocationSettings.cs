using DefaultNamespace.Places.NewPlaces.Data;
using Il2CppDummyDll;
using Survival.Helpers;
using UnityEngine;
namespace DefaultNamespace
{
    /// <summary>
    /// Settings asset created from the Location/Settings menu.
    /// </summary>
    [CreateAssetMenu(menuName = "Location/Settings")]
    public class LocationSettings : ScriptableObject
    {
        /// <summary>
        /// CELL_SIZE, WIDTH and LENGTH are integer grid values.
        /// </summary>
        public int CELL_SIZE;
        public int WIDTH;
        public int LENGTH;
        public int RegenerateTile;

        /// <summary>
        /// Separate float limits are kept for the Z and X axes.
        /// </summary>
        public float MaxGenerateAroundSizeZ;
        public float MaxGenerateAroundSizeX;

        public float WIDTH_FOR_FLY;
        public int MAX_ENV;

        /// <summary>
        /// Range values taken from Survival.Helpers.
        /// </summary>
        public Range NextLocationX;
        public Range LocationWidthCoridor;

        /// <summary>
        /// The locations the places are made from, and the name of the object that holds the places.
        /// </summary>
        public NewLocationData Data;
        public string LocationViewName = "Location";
    }
}
