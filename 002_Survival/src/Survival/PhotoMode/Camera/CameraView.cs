/*
 * Each LateUpdate moves this object to a center point and shifts the camera sideways by the
 * clamped shoulder value from CameraData.
 */
using UnityEngine;

namespace Survival.PhotoMode.Camera
{
    public class CameraView : MonoBehaviour
    {
        private CameraData _cameraData;
        private UnityEngine.Camera _camera;

        [SerializeField]
        private Transform _center;

        private float Shoulder
        {
            set
            {
                var pos = _camera.transform.localPosition;
                pos.x = value;
                _camera.transform.localPosition = pos;
            }
        }

        private Vector3 Center { set { transform.position = value; } }

        private void Awake()
        {
            _camera = GetComponent<UnityEngine.Camera>();
            // With no center assigned, the first child is unparented in place, so it stops moving
            // with this object.
            if(!_center) {
                _center = transform.GetChild(0);
                _center.SetParent(null, true);
            }
        }

        public void Listen(CameraData cameraData)
        {
            _cameraData = cameraData;
        }

        private void LateUpdate()
        {
            // Listen must have run first, or _cameraData is null.
            Shoulder = _cameraData.Clamp(_cameraData.Shoulder);
            Center = _center.position;
        }
    }
}
