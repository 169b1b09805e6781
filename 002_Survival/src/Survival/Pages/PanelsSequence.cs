using System.Collections.Generic;
using System.Linq;
using Survival.Models;
using UnityEngine;

namespace Survival.Pages
{
    /// <summary>
    /// The panels the player went through: the current one (its model, the station mapped to it) and the
    /// panels it holds, found by type.
    /// </summary>
    public class PanelsSequence
    {
        public readonly Page Current = new Page();
        public readonly List<object> Panels = new List<object>();

        public void MapStation(StationInstance station, FindStationEventArgs args) => Current.Model = args.Station ?? station;

        public T FindPanel<T>(object key) where T : class => Panels.OfType<T>().FirstOrDefault();

        public class Page
        {
            public object Model;
        }
    }

    /// <summary>
    /// The panel of the stations' recipes.
    /// </summary>
    public class StationsPanel
    {
    }

    /// <summary>
    /// A station looked for: where it is, its offset, and the station.
    /// </summary>
    public class FindStationEventArgs
    {
        public readonly Vector3 Position;
        public readonly Vector3 Offset;
        public readonly StationInstance Station;

        public FindStationEventArgs(Vector3 position, Vector3 offset, StationInstance station)
        {
            Position = position;
            Offset = offset;
            Station = station;
        }
    }
}
