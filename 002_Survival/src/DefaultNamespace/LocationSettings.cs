using System.Collections.Generic;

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
        /// Tiles: rows kept in view, the chance of a dune per tile, the Resources folders of both
        /// kinds and the name of the object that holds them.
        /// </summary>
        public int TileRayOfVisibility;
        public float PercentageOfDuneSpawn;
        public string NotDuneTilesPath;
        public string DuneTilesPath;

        /// <summary>
        /// Scenery: the x where it starts, the x step per tile and the percent chance per column.
        /// </summary>
        public float EnvironmentXThreshold;
        public float EnvironmentFarXThreshold;
        public List<int> NeedPointDensityEnvironment;

        /// <summary>
        /// Tiles inside the first band; garden beds are added on the two tiles after twice this.
        /// </summary>
        public int InnerLayers;

        /// <summary>
        /// The locations the places are made from, and the name of the object that holds the places.
        /// </summary>
        public NewLocationData Data;
        public string LocationViewName = "Location";
    }
}
