using Survival.GlobalMap.Data;
using UnityEngine;

namespace Survival.GlobalMap.MapView.MapPin
{
    public static class MapPointPins
    {
        /// <summary>
        /// Where a pin stands for the map point: its x and y on the map's ground.
        /// </summary>
        public static Vector3 ToMapPin(this MapPoint point) => new Vector3(point.X, 0, point.Y);
    }
}
