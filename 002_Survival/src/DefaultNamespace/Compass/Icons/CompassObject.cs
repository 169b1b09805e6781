/*
 * Pairs a scene transform with its icon kind and a stored angle.
 */
using UnityEngine;


namespace DefaultNamespace.Compass.Icons
{
 
    public class CompassObject
    {
        public CompassIconType Type;
        public Transform Transform;
        public float MyAngle;
    }
}
