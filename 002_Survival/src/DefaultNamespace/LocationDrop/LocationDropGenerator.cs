/*
 * MonoBehaviour drop generator that Zenject fills with the location drop data and the houses
 * generator. Generate looks up the location's drop data and hands the location, its unique key and
 * that data to the houses generator. MarkedBuildings is a public list of building indices.
 */
using Data.Location.Data;
using DefaultNamespace.LocationDrop.LocationWithHouses;
using DefaultNamespace.LocationDrop.LocationWithoutHouses;
using DropContainers;
using DropContainers.Models;
using UnityEngine;
using Zenject;

namespace DefaultNamespace.LocationDrop
{
    public class LocationDropGenerator : MonoBehaviour, IDropGenerator
    {
        [Inject] private readonly LocationDropData _data;
        [Inject] private readonly LocationWithHousesDropGenerator _locationWithHousesDropGenerator;
        private readonly LocationWithoutHousesDropGenerator _locationWithoutHousesDropGenerator;
        private readonly DropContainerManager _dropContainerManager;
        private readonly DropGeneratorSaver _saver;

        /// <summary>
        /// The lookup key is go.name, so the object's name must match the key in the drop data
        /// exactly; when Get returns null, no generator is called.
        /// </summary>
        public void Generate(GameObject go, string unique)
        {
            // A location with houses has its drop in the data, by the location's name.
            var data = _data.Get(go.name);
            if (data != null)
                _locationWithHousesDropGenerator.Generate(go, unique, data);
        }

        private void OnCloseDropContainer(GameObject go, Container container)
        {
            
        }

        public void Destroy(GameObject go, string unique)
        {
        }

        /// <summary>
        /// The location's houses: the indices of its buildings under "BUILDS".
        /// </summary>
        public System.Collections.Generic.List<int> MarkedBuildings = new System.Collections.Generic.List<int>();
    }
}
