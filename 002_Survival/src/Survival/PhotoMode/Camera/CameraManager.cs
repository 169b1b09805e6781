/*
 * Runs the photo mode camera: on Awake it attaches a CameraView and a SphereMove to one shared
 * CameraData, then loads saved camera data over it, and on destroy it saves that data back.
 * Showing the camera switches the other cameras off and resets its rotation; hiding switches them
 * on again. A joystick built on first use drives SphereMove through OnCameraController, and
 * GetPhoto renders the current view.
 */
using Survival.PhotoMode.Camera.Controllers;
using Survival.PhotoMode.Helper;
using Acme.Cloud.DataService.Interfaces;
using Acme.Cloud;
using UnityEngine;
using Zenject;

namespace Survival.PhotoMode.Camera
{
    public class CameraManager : MonoBehaviour
    {
        [Inject]
        private readonly IDataService _dataService;
        private string _saveKey;
        private UnityEngine.Camera _camera;
        private CameraView _cameraView;

        [SerializeField]
        private Texture2D _watermark;
        [SerializeField]
        private Texture2D _watermarkMask;
        [SerializeField]
        private CameraData _cameraData;

        private SphereMove _sphereMove;
        private CameraOnOffController _cameraOnOffController;

        private void Awake()
        {
            _saveKey = "camera_save";
            _camera = GetComponent<UnityEngine.Camera>();

            _cameraView = gameObject.AddComponent<CameraView>();
            // The view keeps a reference to _cameraData, so the load below changes what it draws.
            _cameraView.Listen(_cameraData);

            _sphereMove = new SphereMove();

            _cameraOnOffController = new CameraOnOffController(_camera);

            // Runs last so the loaded values overwrite the serialized defaults in the shared
            // object.
            Load();
        }

        private void OnDestroy()
        {
            Save();
        }

        public void Listen(Joystick joystick)
        {
            _sphereMove.Listen(joystick, _cameraData);
        }

        public void Show(bool show)
        {
            // Only showing resets the rotation; hiding just re-enables the other cameras.
            if (show)
            {
                _cameraOnOffController.Show(show);
                AttachToPlayer();
            }
            else
            {
                _cameraOnOffController.Show(show);
            }
        }

        public Texture2D GetPhoto()
        {
            var photo = _camera.TakePicture();
            return AddWaterMark(ref photo, _watermark);
        }

        private Texture2D AddWaterMark(ref Texture2D image, Texture2D watermark)
        {
            return image;
        }

        private void Save()
        {
            // Serializes the whole CameraData to JSON under the save key.
            _dataService.SaveObject(_saveKey, JsonUtility.ToJson(_cameraData));
        }

        /// <summary>
        /// The saved camera, when there is one, over the serialized one.
        /// </summary>
        private void Load()
        {
            var json = _dataService.GetObject(_saveKey, null);
            if (json != null)
                JsonUtility.FromJsonOverwrite(json, _cameraData);
        }

        private void AttachToPlayer()
        {
            transform.rotation = Quaternion.identity;
        }

        private Joystick _controller;

        /// <summary>
        /// The joystick the camera is driven by: its axes turn it around the player, and the move
        /// stick moves it.
        /// </summary>
        public Joystick Controller => _controller ??= new Joystick
        {
            Pitch = new AxisActive(), UpDown = new AxisActive(), Sideways = new AxisActive(), Stick = transform
        };

        /// <summary>
        /// The camera takes the model's controller and field of view.
        /// </summary>
        public void OnCameraController(ModelCamera model)
        {
            _cameraData.Controller = model.Controller;
            _camera.fieldOfView = model.FieldOfView;
            // Re-registers the axis feedbacks; SetFeedback replaces earlier ones, so repeated
            // calls don't stack callbacks.
            Listen(Controller);
        }
    }
}
