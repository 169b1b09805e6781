/*
 * Turns toward a point over a given time and reports whether it is looking now.
 */
using UnityEngine;

namespace DefaultNamespace.Preview
{
    public interface ILookAt
    {
        public void Look(Vector3 look, float time);
        public bool IsLookNow();
    }
}
