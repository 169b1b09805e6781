using Survival.GlobalMap.Data;
using Survival.Signals;
using System;

namespace Survival.GlobalMap.Pathway.Data
{
    /// <summary>
    /// Asks the distance of a path between two points; the answer comes through the callback.
    /// </summary>
    public class PathDistance : Signal<PathOwner, MapPoint, MapPoint, Action<PathOwner, MapPoint, float>>
    {
    }
}
