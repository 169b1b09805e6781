using Survival.GlobalMap.Data;
using UnityEngine;

namespace Survival.GlobalMap.MapView.MapGenerator
{
    /// <summary>
    /// Something that moves on the global map (the player, a ship).
    /// </summary>
    public class MovableMapThing : MonoBehaviour
    {
        /// <summary>
        /// The map point (anchor) it stands at.
        /// </summary>
        public MapPoint Point = MapPoint.DefaultPoint;

        public MapPoint ToButtonPlacement() => Point;
    }
}
