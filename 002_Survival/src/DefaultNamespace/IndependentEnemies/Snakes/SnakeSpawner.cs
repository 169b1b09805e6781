/*
 * Gathers enemy spots for generated locations. When it is handed a placed location object, it
 * reads the object's GeneratedLocation component, asks PlaceCreated for the enemy places recorded
 * under that location's UID, queues them, then drains the queue.
 */
using System;
using System.Collections.Generic;
using Data.Location.Places;
using DefaultNamespace.IndependentEnemies.Fabric;
using Other;
using UnityEngine;

namespace DefaultNamespace.IndependentEnemies.Snakes
{
    public class SnakeSpawner : IDisposable
    {
        private readonly AsyncActions _asyncActions;
        private readonly PlaceCreated _placeCreated;
        private readonly IIndependentEnemyFabric _fabric;
        private readonly Queue<EnemyPlace> _places;

        private void OnPlaceCreate(GameObject place)
        {
            // A null result means the object is not a generated location, so nothing is queued.
            var placeForEnemy = GetEnemyPlaces(place);
            if (placeForEnemy == null)
                return;

            foreach (var enemyPlace in placeForEnemy)
                _places.Enqueue(enemyPlace);

            CreateEnemyFromList();
        }

        private List<EnemyPlace> GetEnemyPlaces(GameObject go)
        {
            var generatedLocation = go.GetComponent<GeneratedLocation>();
            if (generatedLocation == null)
                return null;

            return _placeCreated.GetEnemies(generatedLocation.UIDLocation);
        }

        private void CreateEnemyFromList()
        {
            if (_places.Count <= 0)
                return;

            // The count is taken before the loop, so one call dequeues only the places queued up
            // to that point.
            var count = _places.Count;
            for (var i = 0; i < count; i++)
            {
                var place = _places.Dequeue();
            }
        }

        public void Dispose()
        {
        }
    }
}
