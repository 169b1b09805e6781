/*
 * Holds, on an island's scene object, the anchor transforms set in the inspector for drop
 * containers, enemies, trash, resources, island resources and trees, plus the island's own drop
 * containers. Callers read a count through a GetMax method, then ask for a slot from 0 to that
 * count minus one. The getters index the arrays directly, so a slot out of range throws.
 */
using System.Collections.Generic;
using DropContainers;
using UnityEngine;

namespace Survival.Islands.Data
{
    public class EnvironmentModel : MonoBehaviour
    {
        [SerializeField] public bool DisableGrass;
        [SerializeField] Transform[] _placesForDropContainers;
        [SerializeField] Transform[] _placesForEnemy;
        [SerializeField] Transform[] _placesForTrash;
        [SerializeField] Transform[] _placesForResources;
        [SerializeField] DropContainerComponent[] _myDropContainers;
        [SerializeField] Transform[] _resOnIslandPlaces;
        [SerializeField] Transform[] _placesForTrees;

        public Transform GetPlaceForDropContainer(int place)
        {
            return _placesForDropContainers[place];
        }

        public Transform GetPlaceForEnemy(int place)
        {
            return _placesForEnemy[place];
        }

        /// <summary>
        /// Hands out the serialized array itself, so changes a caller makes to it change this
        /// component's tree places.
        /// </summary>
        public Transform[] GetPlacesForTrees() =>
            _placesForTrees;
        public Transform GetPlaceForTrash(int place)
        {
            return _placesForTrash[place];
        }

        public Transform GetPlaceForResources(int place)
        {
            return _placesForResources[place];
        }

        public Transform GetPlaceForResOnIsland(int place)
        {
            return _resOnIslandPlaces[place];
        }
        
        public int GetMaxTrashPlaces() =>
            _placesForTrash.Length;

        public List<DropContainerComponent> GetMyDropContainers()
        {
            // Copies into a new list, so callers can add or remove entries without touching the
            // serialized array.
            return new List<DropContainerComponent>(_myDropContainers);
        }
        
        public int GetMaxEnemyPlaces() =>
            _placesForEnemy.Length;
        
        public int GetMaxDropPlaces() =>
            _placesForDropContainers.Length;

        public int GetMaxResourcesPlaces() =>
            _placesForResources.Length;
        
        public int GetMaxResOnIslandPlaces() =>
            _resOnIslandPlaces.Length;
    }
}
