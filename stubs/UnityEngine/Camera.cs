// Stand-in for UnityEngine.Camera (Unity engine): nothing is drawn. A camera is a perspective view (60°
// vertical field of view) from its transform onto the fixed Screen, which is enough for the game's
// world/screen conversions; Camera.main is the first enabled camera tagged MainCamera.
using System;
using System.Linq;

namespace UnityEngine
{
    [Flags]
    public enum DepthTextureMode { None = 0, Depth = 1, DepthNormals = 2, MotionVectors = 4 }

    public partial class Camera : Behaviour
    {
        const float FieldOfView = 60f;

        public static Camera main
        {
            get { return allCameras.FirstOrDefault(c => c.CompareTag("MainCamera")); }
        }
        /// <summary>The enabled cameras of the scene's active objects.</summary>
        public static Camera[] allCameras
        {
            get { return FindObjectsOfType<Camera>().Where(c => c.isActiveAndEnabled).ToArray(); }
        }

        public float orthographicSize { get; set; } = 5f;
        public float fieldOfView { get; set; } = 60f;
        public int cullingMask { get; set; } = -1;
        public DepthTextureMode depthTextureMode { get; set; }
        public int pixelWidth { get { return Screen.width; } }
        public int pixelHeight { get { return Screen.height; } }

        float Tan { get { return (float)Math.Tan(FieldOfView * Mathf.Deg2Rad / 2f); } }
        float Aspect { get { return (float)pixelWidth / pixelHeight; } }

        /// <summary>Screen pixels (x, y) and the distance in front of the camera (z).</summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            var local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            if (Math.Abs(local.z) < 1e-6f) local.z = 1e-6f;
            var x = local.x / (local.z * Tan * Aspect);
            var y = local.y / (local.z * Tan);
            return new Vector3((x + 1f) / 2f * pixelWidth, (y + 1f) / 2f * pixelHeight, local.z);
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            var x = (position.x / pixelWidth * 2f - 1f) * Tan * Aspect;
            var y = (position.y / pixelHeight * 2f - 1f) * Tan;
            return new Ray(transform.position, transform.rotation * new Vector3(x, y, 1f));
        }
    }
}
