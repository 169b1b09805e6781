using UnityEngine;

namespace Survival.Helpers
{
    public static class RandomPoints
    {
        /// <summary>
        /// A random point within radius of centr on the ground plane (x and z); y stays as centr's.
        /// </summary>
        public static Vector3 InCircle(Vector3 centr, float radius)
        {
            var offset = Random.insideUnitCircle * radius;
            return new Vector3(centr.x + offset.x, centr.y, centr.z + offset.y);
        }
    }
}
