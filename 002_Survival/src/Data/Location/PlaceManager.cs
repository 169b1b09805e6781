/*
 * Keeps one PlacesLoader per location uid from the settings and answers for place prefabs and
 * positions. Initialize must run first, since it builds the loaders and loads their places. A
 * rotating index into a fixed list of loader keys picks the current loader; GetPosition advances
 * and wraps it, and the random village comes from the loader at that index.
 */
using System.Collections.Generic;
using System.Linq;
using DefaultNamespace;
using UnityEngine;
using Zenject;

namespace Data.Location
{
    public class PlaceManager : IInitializable
    {
        private readonly LocationSettings _settings;
        private readonly DefaultNamespace.Places.IPlaceManager _places;
        /// <summary>
        /// Order of loader keys walked by _currentNamePlace; every entry must be a key of
        /// _placesData or lookups throw, and "Boat" appears twice, so it is visited twice per
        /// round.
        /// </summary>
        private static readonly List<string> _namePlaces = new () { "Boat", "Village", "Boat", "30", $"{LocationType.START}" };

        /// <summary>
        /// Filled only in Initialize and null before it.
        /// </summary>
        private Dictionary<string, Data.PlacesLoader> _placesData;
        /// <summary>
        /// Set by SetLastX and used as the starting x in GetPosition.
        /// </summary>
        private int _lastX;
        private int _currentNamePlace;

        public void Initialize()
        {
            _placesData = _settings.Data.GetData()
                .ToDictionary(item => item.Key, item => new Data.PlacesLoader(item.Key));
            foreach (var uid in _placesData.Keys)
                InitialPlace(uid);
        }

        private void InitialPlace(string uid)
        {
            _placesData[uid].LoadPlaces();
        }

        public void SetLastX(int x)
        {
            _lastX = x;
        }
        
        public Vector3 GetPosition()
        {
            // The index is raised before it is read: from 0 it becomes 1, and x = _lastX + half
            // the "Village" loader's width; when it reaches 5, x is half the first loader's width
            // with no _lastX added.
            var pos = new Vector3(++_currentNamePlace < 5 ? _lastX + GetCurrentPlaces().Size.x / 2 : _placesData[_namePlaces[0]].Size.x / 2, 0, 0);

            // Wraps after the fifth step, so the index runs 1, 2, 3, 4, then 5 and back to 0.
            if (_currentNamePlace >= _namePlaces.Count) _currentNamePlace = 0;
            
            return pos;
        }
    
        /// <summary>
        /// The prefab of the next place the player meets (the places' choice: a planned story
        /// place, a repeat or a permitted one), from the places sheet's row of that uid; null when
        /// none is permitted.
        /// </summary>
        public GameObject GetPrefab(int x)
        {
            var uid = _places.GetNextPlace();
            return uid == null ? null : _placesData[uid].GetPlace(uid);
        }

        /// <summary>
        /// x is not read; the village comes from the loader at the current rotation index.
        /// </summary>
        public GameObject GetVillageForLength(int x)
        {
            return GetRandomVillage();
        }

        public GameObject GetVillage(string uid)
        {
            // An unknown uid throws KeyNotFoundException.
            return _placesData[uid].GetFirst();
        }
        
        private GameObject GetRandomVillage()
        {
            return _placesData[_namePlaces[_currentNamePlace]].GetRandom();
        }
        
        private GameObject GetFirstVillage()
        {
            return _placesData[_namePlaces[0]].GetFirst();
        }

        private Data.PlacesLoader GetCurrentPlaces()
        {
            return _placesData[_namePlaces[_currentNamePlace]];
        }
    

        /// <summary>
        /// The ladders of the places that bots climb.
        /// </summary>
        public static readonly List<Survival.Ai.Components.Behaviour.LadderForBot> _ladders = new List<Survival.Ai.Components.Behaviour.LadderForBot>();
    }
}
