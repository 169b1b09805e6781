using System.Collections.Generic;
using Survival.Components;
using UnityEngine;

namespace Survival.Controllers
{
    /// <summary>
    /// Keeps the player's stations and their processes.
    /// </summary>
    public class StationManager
    {
        private readonly Dictionary<UIStationComponent, Vector3> _stations = new Dictionary<UIStationComponent, Vector3>();

        /// <summary>
        /// Keeps a built station with its offset from its building.
        /// </summary>
        public void Add(UIStationComponent station, Vector3 offset)
        {
            _stations[station] = offset;
        }

        public void Clear()
        {
            _stations.Clear();
        }
    }
}
