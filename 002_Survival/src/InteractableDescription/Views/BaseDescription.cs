/*
 * Places a description view beside a target point and hides it after a timer. Init stores the
 * point and a moveable flag, then SetTransform and Calculate pick a spot one view-plus-arrow size
 * away. Draw, called from outside, runs them again when the view is moveable or _target differs
 * from the last computed position. AddLifeTime restarts a coroutine that calls Hide after
 * _activeTime seconds. Subclasses hook in through SetTransform, LateStart, Active and Tick, which
 * runs every Update.
 */
using InteractableDescription.Enums;
using UnityEngine;
using Zenject;

namespace InteractableDescription.Views
{
    [RequireComponent(typeof(CanvasGroup))]
    public abstract partial class BaseDescription : MonoBehaviour
    {
        [SerializeField] protected CanvasGroup _canvasGroup;
        [SerializeField] protected RectTransform _arrow;
        [SerializeField]
        protected float _offset = 20f;
        
        private float _height;
        private float _width;

        private Vector3 _currentPosition;
        
        private RectTransform _rectTransform;

        private float _dotRL;
        private float _dotUD;
        
        protected Vector3 _target;

        protected bool _moveable;

        private Vector2 _oldSize;
        
        private float _xOffsetMax;
        private float _xOffsetMin;
        
        private float _yOffsetMax;
        private float _yOffsetMin;

        protected Coroutine _coroutine;

        protected bool _active;
        protected float _activeTime = 5F;

        public abstract DescriptionType Type { get; }

        private void Awake()
        {
            _rectTransform = (RectTransform)transform;           
        }

        protected virtual void SetTransform() { }

        protected virtual void LateStart() { }

        private void Start()
        {
            LateStart();
        }

        protected void Init(Vector3 target, bool moveable = false)
        {
            _target = target;
            _moveable = moveable;
            
            SetTransform();
            Calculate();
        }
        protected virtual void Active() { }

        public virtual void Draw()
        {
            if (Type != DescriptionType.Popup)
                Active();
            
            if (_moveable || _target != _currentPosition)
            {
                SetTransform();
                Calculate();
            }
        }

        private void Calculate()
        {
            _currentPosition = _target;
            _height = _rectTransform.rect.height + _arrow.rect.height + _offset;
            _width = _rectTransform.rect.width + _arrow.rect.width + _offset;
            
            _xOffsetMax = _currentPosition.x - _width;
            _xOffsetMin = _currentPosition.x + _width;
            
            _yOffsetMax = _currentPosition.y - _height;
            _yOffsetMin = _currentPosition.y + _height;
            
            // Example: a target of (500,300), a 200x100 view, a 20x20 arrow and _offset 20 give a
            // width of 240 and a height of 140. Then _dotRL = 260*740 + 300*300 = 282400 and
            // _dotUD = 500*500 + 160*440 = 320400, and both are positive.
            _dotRL = Vector3.Dot(new Vector3(_xOffsetMax, _currentPosition.y), new Vector3(_xOffsetMin, _currentPosition.y));
            _dotUD = Vector3.Dot(new Vector3(_currentPosition.x, _yOffsetMax), new Vector3(_currentPosition.x, _yOffsetMin));
            
            // Both lines test the same pair of conditions, so x and y move together: left and down
            // (260,160 in the example) when both products are positive, otherwise right and up.
            _currentPosition.x = _dotRL > 0 && _dotUD > 0 ? _xOffsetMax : _xOffsetMin;
            _currentPosition.y = _dotUD > 0 && _dotRL > 0 ? _yOffsetMax : _yOffsetMin;
        }

        private void Update()
        {
            Tick();
        }
        
        protected virtual void Tick() { }

        public virtual void Hide()
        {
            _active = false;
            
            if (_coroutine != null)
                StopCoroutine(_coroutine);
        }

        public void AddLifeTime()
        {
            if (_coroutine != null)
                StopCoroutine(_coroutine);

            // Each call restarts the timer, so the hide is pushed back to a full _activeTime, 5
            // seconds by default.
            _coroutine = StartCoroutine(CoroutineUtils.WaitCoroutine(__ => Hide(), _activeTime));
        }
    }
}
