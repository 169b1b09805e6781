/*
 * A press button that ties itself to the interactable under its first press and then drives a
 * round reload bar from it. On the first press it looks up the interactable from the press raycast
 * and subscribes StartReload to its OnPress, so the bar restarts with the delay that event gives.
 * It then sends itself a pointer-up at once. Later presses emulate a press on the bound
 * interactable only while the bar is still reloading.
 */
using Other;
using UnityEngine;
using UnityEngine.EventSystems;
using InteractableInterface.StandartView;

namespace Survival.Widgets.UI.Button
{
    public class UIActionButton : UIAnimatorButton, IPointerDownHandler, IPointerExitHandler, IPointerEnterHandler
    {
        [SerializeField]
        private UIRoundProgressBar _reload;
        private InteractableComponent _interactable;
        private bool _isDown;

        private void Start()
        {
            _reload.Restart();
        }

        public void OnPointerEnter(PointerEventData eventData)
        {
            // Only a press that bound an interactable sets the down flag, so entering or exiting
            // clears the drag target just once after that press.
            if (_isDown)
            {
                eventData.pointerDrag = null;
                _isDown = false;
            }   
        }

        public void OnPointerExit(PointerEventData eventData)
        {
            if (_isDown)
            {
                eventData.pointerDrag = null;
                _isDown = false;
            }
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            if (_interactable == null)
            {
                _interactable = eventData.pointerPressRaycast.gameObject.GetInteractable();
                if (_interactable == null)
                {
                    // With nothing interactable under the pointer, the drag target is dropped and
                    // nothing is bound, so the next press tries the lookup again.
                    eventData.pointerDrag = null;
                    return;
                }

                _interactable.OnPress += StartReload;
                _isDown = true;
                
                // A fresh event data is used here, so the pointer-up handling never sees the real
                // press data.
                OnPointerUp(new PointerEventData(EventSystem.current));
                return;
            }
            
            
            if (_reload.IsComplete == false && _interactable != null)
                _interactable.EmulatePress(1.1f);
        }

        private void StartReload(float delay) => _reload.SetTime(delay);
    }
}
