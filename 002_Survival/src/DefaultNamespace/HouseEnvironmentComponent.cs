/*
 * Switches a house's child scenery on or off depending on how far the camera is. It also tells any
 * registered listeners when the house object is destroyed.
 */
using UnityEngine;

namespace DefaultNamespace {

    public class HouseEnvironmentComponent : MonoBehaviour {
        [SerializeField]
        private float _visibleDistance;

        private System.Action<HouseEnvironmentComponent> _onDestroy;
        
        public void ListenDestroy(System.Action<HouseEnvironmentComponent> onDestroy) {
            // Handlers are combined, so each registration is called once on destroy; registering
            // the same handler twice calls it twice.
            _onDestroy += onDestroy;
        }

        private void OnDestroy() {
            _onDestroy?.Invoke(this);
        }

        public void Show(Vector3 camPosition) {
            Show(Check(camPosition));
        }

        /// <summary>
        /// The scenery is the component's children; the component itself stays on to check again.
        /// </summary>
        private void Show(bool isShow) {
            // Only children whose active state differs are changed, which avoids repeated
            // SetActive calls when the check is run often.
            foreach (Transform child in transform)
                if (child.gameObject.activeSelf != isShow)
                    child.gameObject.SetActive(isShow);
        }

        private bool Check(Vector3 camPosition) {
            // The check is inclusive: with a visible distance of 50, a camera exactly 50 units
            // away still shows the scenery.
            return Vector3.Distance(transform.position, camPosition) <= _visibleDistance;
        }
    }
}
