/*
 * Turns pointer press, drag and release into two axis values between -1 and 1 and hands them to
 * listeners. The drag offset from the press point is clamped to a square of half-side _radius,
 * then divided by _radius. While a finger is down, Update resends the last value every frame. With
 * a stick transform set, the stick follows the clamped offset from its rest position. Without one,
 * a touch marker appears at the press point. Release restores the rest state and sends zeros.
 */
using System;
using Acme.Interfaces;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Acme.Joys
{
    public class UIStick : MonoBehaviour, IJoypad, IDragHandler, IPointerDownHandler, IPointerUpHandler
    {
        /// <summary>
        /// Half-width of the clamp square and the divisor that normalises the drag, so a zero
        /// radius gives non-finite axis values.
        /// </summary>
        [SerializeField] private float _radius;
        [SerializeField] private CanvasGroup _touchObject;

        private RectTransform _touchTransform;

        [SerializeField] private Transform _stick;
        private Action<float> _axisX;
        private Action<float> _axisY;
        /// <summary>
        /// _min and _max are the clamp corners built from _radius in Awake. _offset is the stick's
        /// rest position, captured once in Awake.
        /// </summary>
        private Vector3 _min, _max, _offset;
        /// <summary>
        /// Screen point of the press; every drag offset is measured from it.
        /// </summary>
        private Vector2 _touchPosition;
        private bool _drag;
        /// <summary>
        /// Normalised axis pair, resent each frame while dragging.
        /// </summary>
        private Vector2 _move;
		
		public event Action OnTouch;
		public System.Action OnDragAction;
		private bool _isBlock;
		
		/// <summary>
		/// Whether a finger is on the stick.
		/// </summary>
		public bool IsDragging => _drag;

		public bool Block {
			get => _isBlock;
			set {
				_isBlock = value;
			}
		}

        private void Awake()
        {
            _touchTransform = _touchObject.GetComponent<RectTransform>();
            _min = new Vector3(-_radius, -_radius);
            _max = new Vector3(_radius, _radius);
            if (_stick)
                _offset = _stick.position;
        }
		
		/// <summary>
		/// Replaces any earlier callbacks, so only one X/Y pair listens at a time.
		/// </summary>
		public void Listen(Action<float> X, Action<float> Y)
		{
			_axisX = X;
			_axisY = Y;
		}
		
		/// <summary>
		/// The stick steers the player: X to the right, Y forward, at the speed the player moves at.
		/// </summary>
		public void Listen(JoysPlayer player)
		{
			// X and Y arrive as separate calls, X first, so each callback rebuilds the vector and
			// keeps the other component.
			Listen(x => player.Stick = new Vector2(x, player.Stick.y), y => player.Stick = new Vector2(player.Stick.x, y));
		}

		public void Unlisten()
		{
			_axisX = null;
			_axisY = null;
		}

        /// <summary>
        /// Resending every frame keeps a held, unmoving stick reporting without new drag events.
        /// </summary>
        private void Update()
        {
            if(!_drag)
                return;
			
			Notify(_move.x, _move.y);
        }

        private void Notify(float x, float y)
        {
            _axisX?.Invoke(x);
            _axisY?.Invoke(y);
        }

        public void OnPointerDown(PointerEventData eventData)
        {
			// Block gates only press and drag; release and StopMove still reset the stick.
			if(Block){
				return;
			}
			
			// Listeners get zeros at once, before the new drag produces a value.
			Notify(0, 0);
			
            _move = Vector2.zero;
            _drag = true;
            _touchPosition = eventData.position;
			
			if(!_stick)
				ShowTouch(eventData.position);
        }

        public void ShowTouch(Vector3 position)
        {
            _touchTransform.position = position;
            _touchObject.alpha = 1;
			
			OnTouch?.Invoke();
        }

        private void HideTouchpad()
        {
            _touchObject.alpha = 0;
        }

        public void OnDrag(PointerEventData eventData)
        {
			if(Block){
				return;
			}
			
            // Press at (100,100), drag to (180,40), radius 50: delta (80,-60) clamps to (50,-50),
            // so _move is (1,-1). The clamp is square, so diagonals can exceed length 1.
            var delta = eventData.position - _touchPosition;
			
            delta = new Vector2(
                Mathf.Clamp(delta.x, _min.x, _max.x),
                Mathf.Clamp(delta.y, _min.y, _max.y)
            );
			
            _move = delta / _radius;

            if (!_stick)
                return;
            
            // The offset is added to the rest position, and z is forced to 0.
            _stick.position = new Vector3(
                delta.x + _offset.x,
                delta.y + _offset.y,
                0);
            
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            StopMove();
        }

        /// <summary>
        /// Public and unconditional, so listeners get zeros even when no drag was active.
        /// </summary>
        public void StopMove()
        {
            _move = Vector2.zero;
            _drag = false;
            
            HideTouchpad();

            if (_stick)
                _stick.position = _offset;
            
            _axisX?.Invoke(0);
            _axisY?.Invoke(0);
        }

        /// <summary>
        /// The stick moves the object: X to its right, Y forward, a full push at one unit a second.
        /// </summary>
        public void Listen(GameObject target) =>
            Listen(x => target.transform.position += target.transform.right * (x * Time.deltaTime),
                y => target.transform.position += target.transform.forward * (y * Time.deltaTime));
    }
}
