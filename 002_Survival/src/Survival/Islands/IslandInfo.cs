using Survival.Islands.Data;
using UnityEngine;

namespace Survival.Islands
{
    /// <summary>
    /// Where an island lies: its bounds, centre and how far around it points are looked for.
    /// </summary>
    public class IslandInfo
    {
        public IslandModel Model;
        public Vector3 Min;
        public Vector3 Max;
        public Vector3 Center;
        public float Distance;

        public IslandInfo(IslandModel model, Vector3 min, Vector3 max, Vector3 center, float distance)
        {
            Model = model;
            Min = min;
            Max = max;
            Center = center;
            Distance = distance;
        }
    }
}
