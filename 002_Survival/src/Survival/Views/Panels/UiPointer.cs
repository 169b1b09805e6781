using System;
using UnityEngine;

namespace Survival.Views.Panels
{
    /// <summary>
    /// Screen-space helpers for positioning UI.
    /// </summary>
    public class UiPointer : MonoBehaviour
    {
        private readonly Camera _uiCamera;

        public Vector3 UiPosition { get; private set; }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            // Offsets by half the screen, e.g. on 1920x1080 (0,0) maps to (960,540); integer
            // division drops odd halves.
            return position + new Vector3(Screen.width / 2, Screen.height / 2);
        }
        
        /// <summary>
        /// Clamps each axis independently; min must not exceed max per axis.
        /// </summary>
        public static Vector3 ClampVector(Vector3 value, Vector3 min, Vector3 max)
        {
            return new Vector3(Mathf.Clamp(value.x, min.x, max.x), Mathf.Clamp(value.y, min.y, max.y),
                Mathf.Clamp(value.z, min.z, max.z));
        }

        /// <summary>
        /// The station marker the pointer points at, the marker's view, the player's head, the
        /// map's camera and the screen's up in the world.
        /// </summary>
        public Markers.WinkSystem.View.AbstaractStationMarker PointerView;
        public Transform MarkerView;
        public Transform PlayerHead;
        public Camera MapCamera;
        public Vector3 ScreenUp = Vector3.up;

        /// <summary>
        /// Shows or hides the pointer.
        /// </summary>
        public void SetOn(bool on) => gameObject.SetActive(on);

        /// <summary>
        /// Whether the map's camera is the one looking now.
        /// </summary>
        public bool CheckCameraAction() => MapCamera != null && MapCamera.isActiveAndEnabled;

        /// <summary>
        /// The player's icon on the map and the camera the HUD projects with.
        /// </summary>
        public Transform IconGPS;

        public Camera UnityCamera => _uiCamera != null ? _uiCamera : Camera.main;

        /// <summary>
        /// The pointer turns on, off, or moves.
        /// </summary>
        public event Action Activate;
        public event Action Deactivate;
        public event Action Move;

        private void OnEnable() => Activate?.Invoke();

        private void OnDisable() => Deactivate?.Invoke();

        private Vector3 _lastPosition;

        private void LateUpdate()
        {
            if (transform.position == _lastPosition)
                return;
            _lastPosition = transform.position;
            Move?.Invoke();
        }
    }
}
