/*
 * Carries the map point to open the map manager at, plus an energy flag.
 */
using Survival.GlobalMap.Data;
using Survival.GlobalMap.MapView.MapPin;

namespace Survival.GlobalMap.MapView.MapComplex
{
    public class MapManagerOpenData
    {
        public MapPoint Point;
        public bool OnEnergy;
    }
}
