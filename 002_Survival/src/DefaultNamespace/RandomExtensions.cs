using System.Collections.Generic;
using UnityEngine;

namespace DefaultNamespace
{
    public static class RandomExtensions
    {
        /// <summary>
        /// One of the list's elements, picked at random.
        /// </summary>
        public static T RandomChoice<T>(this List<T> list) => list[Random.Range(0, list.Count)];

        /// <summary>
        /// A random point on the ground plane within the radius around the transform.
        /// </summary>
        public static Vector3 GetRandomPosition(this Transform transform, float radius)
        {
            var offset = Random.insideUnitCircle * radius;
            return transform.position + new Vector3(offset.x, 0f, offset.y);
        }

        /// <summary>
        /// The vector with the given coordinates replaced.
        /// </summary>
        public static Vector3 Set(this Vector3 vector, float? x = null, float? y = null, float? z = null) =>
            new Vector3(x ?? vector.x, y ?? vector.y, z ?? vector.z);
    }
}
