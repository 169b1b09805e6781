using Acme.Joys;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace Survival.Widgets.UI.Controll
{
    /// <summary>
    /// The touch area that turns the camera.
    /// </summary>
    public class UITouchpad : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler, Survival.PhotoMode.IJoypad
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

        public void OnDrag(PointerEventData eventData)
        {
            _player?.Look(eventData.delta.x);
            MoveX?.Invoke(eventData.delta.x);
            if (_joystick?.Sideways?.Touchpad == this) _joystick.Sideways.Set(eventData.delta.x);
            if (_joystick?.Pitch?.Touchpad == this) _joystick.Pitch.Set(eventData.delta.y);
        }

        public void OnEndDrag(PointerEventData eventData) => onStop.Invoke();

        /// <summary>
        /// Each drag's horizontal move, for whatever else the touchpad turns.
        /// </summary>
        public event System.Action<float> MoveX;
    
        private Survival.PhotoMode.Camera.Controllers.Joystick _joystick;

        /// <summary>
        /// The photo camera's joystick: drags turn it (across its sideways axis, up and down its pitch).
        /// </summary>
        public Survival.PhotoMode.Camera.Controllers.Joystick Joystick
        {
            get => _joystick;
            set
            {
                _joystick = value;
                foreach (var stick in Sticks)
                    stick.Touchpad = this;
            }
        }

        public Survival.PhotoMode.Camera.Controllers.AxisActive[] Sticks =>
            _joystick == null ? new Survival.PhotoMode.Camera.Controllers.AxisActive[0]
                : System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Where(new[] { _joystick.Sideways, _joystick.Pitch }, a => a != null));
    }
}
