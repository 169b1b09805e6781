using System.Collections.Generic;
using Survival.GlobalMap.Data;

namespace Survival.GlobalMap.MapView.MapGenerator
{
    /// <summary>
    /// The map's points and the button placements at each; a map starts with none.
    /// </summary>
    public static class MapPointConfigurator
    {
        public static Dictionary<MapPoint, ButtonPlacement> CreatePoints() => new Dictionary<MapPoint, ButtonPlacement>();
    }
}
