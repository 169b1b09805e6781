using System.Collections.Generic;
using Markers.WinkSystem.Interfaces;
using Survival.Models;
using UnityEngine;

namespace Markers.WinkSystem
{
    /// <summary>
    /// A source of station progress for the markers of one station kind. It keeps the stations
    /// added by their scene object; a known station is polled for progress every update.
    /// </summary>
    public abstract class AbstractDataSourceForStationProgress : IDataSourceForStationProgress
    {
        protected readonly Dictionary<GameObject, StationInstance> _stations = new Dictionary<GameObject, StationInstance>();

        public abstract string StationKind { get; }

        public virtual void AddStation(GameObject go, StationInstance station)
        {
            _stations[go] = station;
        }

        public abstract StationProgress.StationProgress GetProgress(GameObject go);

        public virtual bool IsNeedUpdate(GameObject go) => go != null && _stations.ContainsKey(go);
    }
}
