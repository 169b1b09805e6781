using System;
using System.Collections.Generic;
using DefaultNamespace.Preview;
using UnityEngine;

namespace DefaultNamespace
{
    /// <summary>
    /// Comparisons with the tolerance of the building grid and snapping to it.
    /// </summary>
    public static class VectorHelper
    {
        private const float Tolerance = 0.01F;

        public static bool Equal(this float a, float b) => Mathf.Abs(a - b) < Tolerance;

        public static bool Approximately(this float a, float b) => Mathf.Approximately(a, b);

        public static bool CheckZero(this float a) => a.Equal(0);

        public static bool Equal(this Vector3 a, Vector3 b) => a.x.Equal(b.x) && a.y.Equal(b.y) && a.z.Equal(b.z);

        public static bool Approximately(this Vector3 a, Vector3 b) =>
            a.x.Approximately(b.x) && a.y.Approximately(b.y) && a.z.Approximately(b.z);

        public static bool CheckZero(this Vector3 a) => a.Equal(Vector3.zero);

        private static float Step(GridType type) => type == GridType.Full ? 15F : type == GridType.Quarter ? 7.5F : 3.75F;

        /// <summary>
        /// Snaps x and z (moved by the offset first) to the nearest multiple of the grid's step; y is kept.
        /// </summary>
        public static Vector3 ToGrid(this Vector3 point, GridType type, Vector3? offset = null)
        {
            var step = Step(type);
            point += offset ?? Vector3.zero;
            return new Vector3(Mathf.Round(point.x / step) * step, point.y, Mathf.Round(point.z / step) * step);
        }

        public static void ToGridInList(this List<Vector3> points, GridType type, Vector3? offset = null)
        {
            for (var i = 0; i < points.Count; i++)
                points[i] = points[i].ToGrid(type, offset);
        }

        public static void ForAll<T>(this IEnumerable<T> items, Action<T> action)
        {
            foreach (var item in items)
                action(item);
        }

        public static void Init(this sbyte[,] map, sbyte value)
        {
            for (var i = 0; i < map.GetLength(0); i++)
            for (var j = 0; j < map.GetLength(1); j++)
                map[i, j] = value;
        }

        /// <summary>
        /// Moves the cutting point a quarter of the piece's scale along the yaw angle: outward, or
        /// back inward when inSide is set. The id names the piece the cut is made for.
        /// </summary>
        public static Vector3 AdjustCuttingVector(Vector3 point, float angle, float scale, int id, bool inSide = false)
        {
            var shift = Quaternion.Euler(0, angle, 0) * Vector3.forward * (0.25F * scale);
            return inSide ? point - shift : point + shift;
        }

        public static Vector3 AdjustCuttingVector(Vector3 point, float angle, Vector3 size, int id, bool inSide = false) =>
            AdjustCuttingVector(point, angle, Mathf.Max(size.x, size.z), id, inSide);

        /// <summary>
        /// Each coordinate rounded to one decimal.
        /// </summary>
        public static Vector3 RoundOne(this Vector3 a) =>
            new Vector3(Mathf.Round(a.x * 10) / 10, Mathf.Round(a.y * 10) / 10, Mathf.Round(a.z * 10) / 10);
    }
}
