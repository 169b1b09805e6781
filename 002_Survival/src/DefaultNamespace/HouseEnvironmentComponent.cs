using UnityEngine;

namespace DefaultNamespace {

    /// <summary>
    /// Hides or shows house scenery depending on how far it is from the camera.
    /// </summary>
    public class HouseEnvironmentComponent : MonoBehaviour {
        /// <summary>
        /// Set in the inspector; this is the distance limit used for the camera check.
        /// </summary>
        [SerializeField]
        private float _visibleDistance;

        private System.Action<HouseEnvironmentComponent> _onDestroy;
        
        /// <summary>
        /// The callback passes this component back, so one handler can serve many houses.
        /// </summary>
        public void ListenDestroy(System.Action<HouseEnvironmentComponent> onDestroy) {
        }

        private void OnDestroy() {
        }

        public void Show(Vector3 camPosition) {
        }

        private void Show(bool isShow) {
        }

        private bool Check(Vector3 camPosition) {
            return false;
        }
    }
}
