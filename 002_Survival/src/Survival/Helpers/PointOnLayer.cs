/*
 * Finds ground points by casting a ray straight down onto a layer, and picks random grounded
 * points around a center. Each Get overload leads into the Vector3 and mask version, which casts
 * from one unit above the point. RandomInCircle samples points in a circle, skips those too close
 * to the center, and retries until one hits the layer.
 */
using UnityEngine;

namespace Survival.Helpers
{
    public static class PointOnLayer
    {
        public static Vector3? Get(float x, float z, int maxHeight, string layer)
        {
            var mask = LayerMask.GetMask(layer);
            return Get(x, z, maxHeight, mask);
        }

        public static Vector3? Get(float x, float z, int maxHeight, int layer)
        {
            // Together with the extra unit added in the Vector3 overload, the ray starts two units
            // above maxHeight. With maxHeight 100 it starts at y 102 and, being 60 long, reaches
            // down to y 42, so lower surfaces are missed.
            maxHeight += 1;

            var point = new Vector3(x, maxHeight, z);
            var result = Get(point, layer);
            return result;
        }

        public static Vector3? Get(Vector3 point, string layer)
        {
            var mask = LayerMask.GetMask(layer);
            return Get(point, mask);
        }

        public static Vector3? Get(Vector3 point, int layerMask)
        {
            point.y += 1f;
            var ray = new Ray(point, Vector3.down);

            // Returns the first hit point on the mask; null means nothing on the layer lay within
            // 60 units below the start.
            if (Physics.Raycast(ray, out var hit, 60f, layerMask)) return hit.point;

            return null;
        }

        public static Vector3 RandomInCircle(
            int layerMask,
            Vector3 centr,
            float radius,
            float ignoreRadius = 0,
            int tryCount = 10,
            int maxHeight = 100)
        {
            for (var i = 0; i < tryCount; i++)
            {
                var point = RandomPoints.InCircle(centr, radius);

                // The distance is measured in 2D on the ground plane x and z, so height does not
                // count toward ignoreRadius.
                if (Vector2.Distance(new Vector2(point.x, point.z), new Vector2(centr.x, centr.z)) <= ignoreRadius) continue;

                var raycastResult = Get(point.x, point.z, maxHeight, layerMask);
                if (raycastResult == null) continue;

                return raycastResult.Value;
            }

            // After tryCount failed attempts, the center itself is returned unchanged without
            // being placed on the layer; with tryCount 0 this happens at once.
            return centr;
        }

        public static Vector3 RandomInCircle(
            string layer,
            Vector3 centr,
            float radius,
            float ignoreRadius = 0,
            int tryCount = 10,
            int maxHeight = 100)
        {
            for (var i = 0; i < tryCount; i++)
            {
                var point = RandomPoints.InCircle(centr, radius);

                if (Vector2.Distance(new Vector2(point.x, point.z), new Vector2(centr.x, centr.z)) <= ignoreRadius) continue;

                // This overload turns the layer name into a mask on every attempt, through the
                // string Get overload.
                var raycastResult = Get(point.x, point.z, maxHeight, layer);
                if (raycastResult == null) continue;

                return raycastResult.Value;
            }

            return centr;
        }
    }
}
