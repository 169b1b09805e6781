/*
 * Serializable photo-camera settings: a centre, a rotation and a shoulder offset, each with its
 * own flag, plus shoulder bounds and helpers that clamp or turn the stored rotation.
 */
using Survival.PhotoMode.Camera.Controllers;
using UnityEngine;

namespace Survival.PhotoMode.Camera
{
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
       
        public CameraControllers Controller;

        /// <summary>
        /// The shoulder offset is kept between these bounds; setting both to one value pins it.
        /// </summary>
        public float MinRadius;
        public float MaxRadius;

        /// <summary>
        /// Example: with bounds 1 and 3, 5 clamps to 3 and 0 clamps to 1.
        /// </summary>
        public float Clamp(float value) => Mathf.Clamp(value, MinRadius, MaxRadius);

        public void SetPitch(float pitch)
        {
            // The Euler round trip keeps yaw and roll and replaces only the pitch.
            var angles = Rotation.eulerAngles;
            Rotation = Quaternion.Euler(pitch, angles.y, angles.z);
        }

        public void AddYaw(float yaw)
        {
            var angles = Rotation.eulerAngles;
            // Yaw adds up without wrapping, so 350 + 20 gives 370, which turns the same as 10.
            Rotation = Quaternion.Euler(angles.x, angles.y + yaw, angles.z);
        }
    }
}
