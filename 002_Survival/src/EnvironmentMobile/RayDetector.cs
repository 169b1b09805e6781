using UnityEngine;
using UnityEngine.AI;

namespace EnvironmentMobile
{
    public static class RayDetector
    {
        /// <summary>
        /// Whether the walkable mesh lies within the distance of the point.
        /// </summary>
        public static bool IsPointOnNavMesh(Vector3 point, float distance)
        {
            return NavMesh.SamplePosition(point, out _, distance, NavMesh.AllAreas);
        }
    }
}
