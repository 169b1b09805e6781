using System.Collections.Generic;
using Survival.Signals;
using UnityEngine;

namespace Data.Location.Places
{
    /// <summary>
    /// A place (location) was created in the scene.
    /// </summary>
    public class PlaceCreated : Signal<GameObject>
    {
        /// <summary>
        /// The enemy places of each created location, by the location's uid.
        /// </summary>
        public readonly Dictionary<string, List<EnemyPlace>> Enemies = new Dictionary<string, List<EnemyPlace>>();

        public List<EnemyPlace> GetEnemies(string uid) => Enemies.TryGetValue(uid, out var places) ? places : null;
    }
}
