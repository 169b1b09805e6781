using UnityEngine;

namespace Survival.Helpers
{
    public static class GeometryUtility
    {
        /// <summary>
        /// How far the point lies outside the box the points span, less radius; 0 inside or within
        /// radius of it.
        /// </summary>
        public static float DistanceToPolygon(Vector3 point, Vector3[] points, float radius)
        {
            var bounds = new Bounds(points[0], Vector3.zero);
            foreach (var p in points)
                bounds.Encapsulate(p);
            return Mathf.Max(0f, Mathf.Sqrt(bounds.SqrDistance(point)) - radius);
        }
    }
}
