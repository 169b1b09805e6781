/*
 * Tracks the houses in the places currently built and answers whether a point or the player stands
 * in one. Initialize subscribes to the place-created and place-destroyed signals, and Dispose
 * removes both listeners. Places with HouseComponents are stored by instance id when created and
 * dropped when destroyed. The checks compare only x and z against each house's center and scaled
 * size.
 */
using System;
using System.Collections.Generic;
using Data.Location.Places;
using DefaultNamespace;
using static DefaultNamespace.PlaceChecker;
using UnityEngine;
using UnityEngine.SceneManagement;
using Zenject;

namespace Location.Places.Houses
{
    public class HousesCollector : IInitializable, IDisposable
    {
        private readonly PlaceCreated _placeCreated;
        private readonly PlaceDestroyed _placeDestroyed;
        /// <summary>
        /// Only places holding at least one house get an entry.
        /// </summary>
        private readonly Dictionary<int, List<HouseComponent>> _placesWithHouses;
        private HouseComponent _lastHouse;

        private readonly Collider[] _colliders;

        public bool IsInHouse(Vector3 position)
        {
            if (_placesWithHouses.Count == 0 || _colliders.Length == 0) return false;

            // Only the "VillageScene" scene can answer true; in any other active scene the result
            // is always false.
            if (!SceneManager.GetActiveScene().name.Equals("VillageScene")) return false;

            var size = 1.5f;
                
            // A 1.5-unit placemark stands in for the body at the point; if any of its corners lies
            // inside a house footprint, the point counts as inside.
            var pData = new PlacemarkData
            {
                Position = position,
                Scale = new Vector3(size, size, size),
            };

            foreach (var houses in _placesWithHouses.Values)
            {
                foreach (var house in houses)
                {
                    foreach (var vector3 in pData.GetCorners())
                    {
                        if (IsPointInArea(house.GetCenter(), house.GetSize(), vector3)) return true;
                    }
                }
            }

            return false;
        }

        public HouseComponent GetLastHouse()
        {
            return _lastHouse;
        }
        
        public bool IsPlayerInHouse()
        {
            if (!DefaultNamespace.Player.IInstance.IsAlive) return false;
            
            var characterInt = DefaultNamespace.Player.Player.I;

            if (characterInt == null) return false;

            // Local position is used, not world; the y of 1 is never read by the checks.
            var chPosition = characterInt.transform.localPosition;
            var pos = new Vector3(chPosition.x, 1f, chPosition.z);

            return IsInHouse(pos);
        }
        
        public bool IsPlayerInHouse(LocationValue location)
        {
            // Decided by the location's name alone, not by any position.
            return location.Name.Equals("House");
        }

        private bool IsPlayerInHouse(HouseComponent house)
        {
            // True only while the player's local x and z lie inside this house's footprint.
            var position = house.GetCenter();
            var size = house.GetSize();

            for (int i = 0; i < 4; i++)
            {
                var chPosition = DefaultNamespace.Player.Player.I.transform.localPosition;

                if (!IsPointInArea(position, size, new Vector3(chPosition.x, 0, chPosition.z))) return false;
            }

            return true;
        }

        public bool IsPointInArea(Vector3 center, Vector3 size, Vector3 point)
        {
            // Bounds are strict: with center x 0 and size x 4, x must be in (-2, 2), so a point
            // exactly on a wall is outside; y is never checked.
            if (point.x > center.x - size.x / 2 && point.x < center.x + size.x / 2 &&
                point.z > center.z - size.z / 2 && point.z < center.z + size.z / 2)
            {
                return true; 
            }
        
            return false;
        }

        private void OnPlaceCreated(GameObject place)
        {
            var houses = place.GetComponentsInChildren<HouseComponent>();
            // Places without houses are not stored.
            if(houses.Length == 0) return;
       
            // Dictionary.Add throws if the same instance id is added twice.
            _placesWithHouses.Add(place.GetInstanceID(), new List<HouseComponent>(houses));
        }
        
        private void OnPlaceDestroyed(int instanceId)
        {
            // Places without houses were never stored, so the id may be missing.
            if (!_placesWithHouses.ContainsKey(instanceId)) return;

            _placesWithHouses.Remove(instanceId);
        }

        public void Initialize()
        {
            _placeCreated.AddListener(OnPlaceCreated);
            _placeDestroyed.AddListener(OnPlaceDestroyed);
        }

        public void Dispose()
        {
            _placeCreated.RemoveListener(OnPlaceCreated);
            _placeDestroyed.RemoveListener(OnPlaceDestroyed);
        }
    }
}
