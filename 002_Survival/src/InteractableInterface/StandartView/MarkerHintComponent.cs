/*
 * Shows a head or a gear icon for the marker on a parent object and follows its state changes once
 * switched on. Start subscribes to the marker, and state changes are ignored until SetOn is
 * called. SetOn shows the gear state first. After that, each change hides both icons and shrinks
 * the head to zero over 0.2 seconds. It then shows the head for the active state or the gear for
 * any other state, and grows the head back.
 */
using DG.Tweening;
using Markers.WinkSystem.Data;
using Markers.WinkSystem.View;
using UnityEngine;
using Zenject;

namespace InteractableInterface.StandartView {
    public class MarkerHintComponent : MonoBehaviour {

        [SerializeField] private GameObject _head;
        [SerializeField] private GameObject _gear;
        private bool _on;

        private AbstractListenMarker _marker;
        
        public void SetOn() {
            if (_on)
                return;
            
            _on = true;
            StateChange(StateMarker.GearState);
        }

        public void AllOff() {
            _head.SetActive(false);
            _gear.SetActive(false);
        }
        
        private void SetOn(StateMarker state) {
            if (state == StateMarker.ActiveState)
                ChangeActive(true, false);
            else
                ChangeActive(false, true);
        }

        private void ChangeActive(bool head, bool gear) {
            _head.SetActive(head);
            _gear.SetActive(gear);
        }

        private void Start() {
            _marker = GetComponentInParent<AbstractListenMarker>();
            _marker.ListenStateChange(StateChange);
        }

        private void StateChange(StateMarker state) {
            if (!_on) {
                return;
            }
            
            ChangeActive(false, false);
            _head.RectTransform().DOScale(0, 0.2f).OnComplete(() => {
                SetOn(state);
                _head.RectTransform().DOScale(1, 0.2f);
            });
        }
    }
}
