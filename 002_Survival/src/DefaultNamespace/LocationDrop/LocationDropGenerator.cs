using Data.Location.Data;
using DefaultNamespace.LocationDrop.LocationWithHouses;
using DefaultNamespace.LocationDrop.LocationWithoutHouses;
using DropContainers;
using DropContainers.Models;
using UnityEngine;

namespace DefaultNamespace.LocationDrop
{
    /// <summary>
    /// Entry drop generator for a location; holds separate generators for locations with houses and
    /// without.
    /// </summary>
    public class LocationDropGenerator : IDropGenerator
    {
        private readonly LocationDropData _data;
        private readonly LocationWithHousesDropGenerator _locationWithHousesDropGenerator;
        private readonly LocationWithoutHousesDropGenerator _locationWithoutHousesDropGenerator;
        private readonly DropContainerManager _dropContainerManager;
        private readonly DropGeneratorSaver _saver;

        public void Generate(GameObject go, string unique)
        {
        }

        /// <summary>
        /// Handler for a closed drop container; it receives both the object and the container
        /// model.
        /// </summary>
        private void OnCloseDropContainer(GameObject go, Container container)
        {
            
        }

        public void Destroy(GameObject go, string unique)
        {
        }
    }
}
