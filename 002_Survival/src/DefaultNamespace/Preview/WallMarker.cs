/*
 * Unity component that exposes one Point transform for a wall.
 */
using UnityEngine;

namespace DefaultNamespace.Preview
{
    public class WallMarker : MonoBehaviour
    {
        public Transform Point;
    }
}
