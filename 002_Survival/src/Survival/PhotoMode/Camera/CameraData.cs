using Survival.PhotoMode.Camera.Controllers;
using UnityEngine;

namespace Survival.PhotoMode.Camera
{
    /// <summary>
    /// Each is* flag says whether the value next to it is applied.
    /// </summary>
    [System.Serializable]
    public class CameraData
    {
        public bool Orthographic;
        public Vector3 Center;
        public bool isCenter;
        public Quaternion Rotation;
        public bool isRotation;
        public float Shoulder;
        public bool isShoulder;
       
        /// <summary>
        /// Only Sphere exists, so every saved camera uses it.
        /// </summary>
        public CameraControllers Controller;
    }
}
