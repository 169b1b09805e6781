/*
 * Gives the squared distance between two points, skipping the square root.
 */
using UnityEngine;

namespace Survival
{
    public static class Vector3Ext
    {
        public static float SqrDistance(Vector3 a, Vector3 b) => (a - b).sqrMagnitude;
    }
}
