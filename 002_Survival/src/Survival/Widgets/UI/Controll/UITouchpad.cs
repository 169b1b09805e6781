using Acme.Joys;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace Survival.Widgets.UI.Controll
{
    /// <summary>
    /// The touch area that turns the camera.
    /// </summary>
    public class UITouchpad : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        /// <summary>
        /// Fired when a drag on the touchpad starts.
        /// </summary>
        public UnityEvent onStart = new UnityEvent();

        /// <summary>
        /// Fired when the drag ends.
        /// </summary>
        public UnityEvent onStop = new UnityEvent();

        private JoysPlayer _player;

        /// <summary>
        /// Drags across the touchpad turn the player's look.
        /// </summary>
        public void Listen(JoysPlayer player) => _player = player;

        public void OnBeginDrag(PointerEventData eventData) => onStart.Invoke();

        public void OnDrag(PointerEventData eventData) => _player?.Look(eventData.delta.x);

        public void OnEndDrag(PointerEventData eventData) => onStop.Invoke();
    }
}
