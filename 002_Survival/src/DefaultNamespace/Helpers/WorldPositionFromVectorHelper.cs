using UnityEngine;

namespace DefaultNamespace.Helpers
{
    public static class WorldPositionFromVectorHelper
    {
        /// <summary>
        /// The point the vector leads to from the position.
        /// </summary>
        public static Vector3 GetNext(Vector3 position, Vector3 vector) => position + vector;
    }
}
