/*
 * Turns pointer input on an object into description signals: every click sends a Start click, and
 * a press held for at least _longTapTime seconds before release also sends a Long click. Update
 * adds up the held time while _needClick is set between pointer down and up. Any drag zeroes that
 * time, so dragging does not end as a long tap.
 */
using DG.Tweening;
using InteractableDescription.Abstracts;
using UnityEngine;
using UnityEngine.EventSystems;
using Zenject;

namespace InteractableDescription.NewDescriptions {
    public class DescriptionsClicker : MonoBehaviour, IPointerClickHandler, IPointerDownHandler, IPointerUpHandler, IDragHandler {
        [SerializeField] private float _longTapTime;
        private float _pressTime;
        private bool _needClick;

        [Inject]
        private NewDescriptionsSignal _signal;
        

        /// <summary>
        /// A click starts the object's description.
        /// </summary>
        public void OnPointerClick(PointerEventData eventData) {
            _signal.onLongClick(gameObject, ClickType.Start);
        }

        public void OnPointerDown(PointerEventData eventData) {
            _pressTime += Time.deltaTime;
            _needClick = true;
        }
        
        public void OnPointerUp(PointerEventData eventData) {
            if (_pressTime >= _longTapTime) {
                _signal.onLongClick(gameObject, ClickType.Long);
            }
            _needClick = false;
            _pressTime = 0.0f;
        }

        private void Update() {
            if (!_needClick)
                return;
            
            _pressTime += Time.deltaTime;
        }

        public void OnDrag(PointerEventData eventData) {
            _pressTime = 0.0f;
        }
    }
    
}
