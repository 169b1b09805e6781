/*
 * Station progress keyed by game object: AddStation registers a station with its object, and
 * GetProgress and IsNeedUpdate are queried by that object.
 */
using Markers.WinkSystem.StationProgress;
using Survival.Models;
using UnityEngine;

namespace Markers.WinkSystem.Interfaces
{
    public interface IDataSourceForStationProgress
    {
        string StationKind { get; }
        void AddStation(GameObject go, StationInstance station);

        StationProgress.StationProgress GetProgress(GameObject go);

        bool IsNeedUpdate(GameObject go);
    }
}
