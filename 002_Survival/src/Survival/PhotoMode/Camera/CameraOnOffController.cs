using System.Linq;
using UnityEngine;

namespace Survival.PhotoMode.Camera
{
    /// <summary>
    /// Switches every camera found when photo mode opens, but the photo mode's own, off and back on
    /// as a group.
    /// </summary>
    public class CameraOnOffController
    {
        private UnityEngine.Camera _camera;
        private UnityEngine.Camera[] _savedCameras;
        private readonly UnityEngine.Camera _photoCamera;

        public CameraOnOffController(UnityEngine.Camera photoCamera) => _photoCamera = photoCamera;

        /// <summary>
        /// Showing records the current camera list before disabling, so hiding re-enables exactly
        /// that set.
        /// </summary>
        public void Show(bool show)
        {
            if (show)
            {
                RefreshCameras();
                DisableCamera();
            }
            else
            {
                EnableCamera();
            }
        }

        public void DisableCamera()
        {
            ChangeCameraEnabled(false);
        }

        public void EnableCamera()
        {
            ChangeCameraEnabled(true);
        }

        /// <summary>
        /// The list is a snapshot from Camera.allCameras, which holds only cameras enabled at this
        /// moment, without the photo mode's camera, which renders the photo view.
        /// </summary>
        private void RefreshCameras()
        {
            if (_camera != null) _camera.enabled = true;
            else
            {
                _savedCameras = UnityEngine.Camera.allCameras.Where(camera => camera != _photoCamera).ToArray();
            }
        }

        private void ChangeCameraEnabled(bool enable)
        {
            if (_camera != null)
            {
                _camera.enabled = enable;
            }
            else if (_savedCameras != null)
            {
                ChangeEnable(_savedCameras, enable);
            }
        }

        /// <summary>
        /// A camera destroyed after the snapshot would throw here when accessed.
        /// </summary>
        private static void ChangeEnable(UnityEngine.Camera[] cameras, bool enable)
        {
            if (cameras != null)
            {
                foreach (var camera in cameras)
                {
                    camera.enabled = enable;
                }
            }
        }
    }
}
