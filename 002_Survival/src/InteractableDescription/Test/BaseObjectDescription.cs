/*
 * Places a description popup next to a target UI element and tracks whether it is shown. Init
 * stores the target and a callback. At the end of the frame, Calculate derives the target's
 * corners and two direction vectors, and Draw tests candidate spots with dot products, moves the
 * window and invokes the callback. Show, Dispose, OnHide and two injected signals set the
 * visibility flag.
 */
using System;
using System.Collections;
using InteractableDescription.Enums;
using InteractableDescription.Signals;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace InteractableDescription.Test
{
    public abstract class BaseObjectDescription : MonoBehaviour
    {
        public bool IsVisible { get; private set; }
        
        [Inject]
        private DescriptionClick _onClick;
        [Inject]
        private DescriptionHide _onHide;
        
        protected RectTransform _target;
        
        [SerializeField]
        protected float _arrowGap = 8f;
        [SerializeField]
        protected float _offset = 20f;

        /// <summary>
        /// Half of the target's width and height plus _offsetX and _offsetY give the distance from
        /// the target centre to its edges, used in Calculate and Draw.
        /// </summary>
        protected float _gapX;
        protected float _gapY;
        protected Vector3 _rightDown;
        protected Vector3 _leftUp;
        protected Vector3 _leftDown;

        /// <summary>
        /// These vectors come from CorrectOnScreen: _vectMax from the left-up to right-down
        /// diagonal and _vectMin from the reverse. Each dot product in Draw is taken against one of
        /// them.
        /// </summary>
        protected Vector3 _vectMax;
        protected Vector3 _vectMin;

        protected Vector3 _vector3Up;
        protected Vector3 _vector3Left;

        protected Vector3 _currentSide;
        
        protected Vector3 _currentPosition;
        
        protected RectTransform _rectTransform;
        protected Vector3 _centerVect;

        protected float _dotRL;
        protected float _dotUD;
        protected float _dotRLFull;
        protected float _dotUDFull;

        protected float _offsetX = 0f;
        protected float _offsetY = 0f;

        protected Action _onScaled;
        
        protected float _windowHeight;
        protected float _windowWidth;
        
        private float _targetWindowWidth;
        private float _targetWindowHeight;
        private static readonly Vector3 _mainScreen = new Vector3(1920f, 1080f);
        private Vector3 _deltaScreen;
        private float _targetCorrectWindowWidth;
        private float _targetCorrectWindowHeight;

        public abstract ObjectDescriptionType Type { get; }
        
        public abstract string Name { get; }
        
        public abstract string Icon { get; }

        private void Start()
        {
            // A click signal clears IsVisible regardless of its payload.
            _onClick.Listen(_ => IsVisible = false);
            _onHide.Listen(OnHide);
        }

        public void Init(Transform target, Action onScaled)
        {
            _onScaled = onScaled;
            _rectTransform = (RectTransform)transform;
            _target = (RectTransform)target;
            StartCoroutine(WaitFrame());
        }

        private IEnumerator WaitFrame()
        {
            // Waiting for the end of the frame lets Calculate read rect sizes after this frame's
            // layout. Draw has to follow Calculate because it reads every vector Calculate sets.
            yield return new WaitForEndOfFrame();
            Calculate();
            Draw();
            yield return null;
        }

        protected virtual void Calculate()
        {
            // Example: a target centre of (500,400), a target rect of 100x60 and zero offsets give
            // gapX 50, gapY 30, rightDown (550,370), leftUp (450,430) and leftDown (450,370).
            _currentPosition = _centerVect = _target.TransformPoint(_target.rect.center);
            _windowHeight = _rectTransform.rect.height + _arrowGap;
            _windowWidth = _rectTransform.rect.width + _arrowGap;

            float radX = _target.rect.width / 2;
            float radY = _target.rect.height / 2;

            _gapX = radX + _offsetX;
            _gapY = radY + _offsetY;

            _rightDown = new Vector3(_centerVect.x + _gapX, _centerVect.y - _gapY);
            _leftUp = new Vector3(_centerVect.x - _gapX, _centerVect.y + _gapY);
            _leftDown = new Vector3(_centerVect.x - _gapX, _centerVect.y - _gapY);

            // Continuing the example, rightDown minus leftUp is (100,-60), which normalizes to
            // about (0.857,-0.514), so _vectMax is about (0.143,1.514,1). The reverse diagonal
            // gives _vectMin of about (1.857,0.486,1).
            _vectMax = CorrectOnScreen(_leftUp, _rightDown);
            _vectMin = CorrectOnScreen(_rightDown, _leftUp);

            // A 200x120 window with _arrowGap 8 sizes to 208x128, so with _offset 20 these vectors
            // are (0,148) and (-228,0).
            _vector3Up = Vector3.up * _windowHeight + Vector3.up * _offset;
            _vector3Left = Vector3.left * _windowWidth + Vector3.left * _offset;

            _currentSide = _vectMax;
        }

        protected virtual void Draw()
        {
            _dotRL = Vector3.Dot(_currentPosition + _vector3Left, _vectMax);
            _dotRLFull = Vector3.Dot(_currentPosition - _vector3Left, _vectMax);
            
            Debug.LogWarning(_dotRL);
            Debug.LogWarning(_dotRLFull);

            // This route is taken only when the target centre's x is negative and both left/right
            // tests against _vectMax exceed 5 in magnitude. The spot level with the target is used
            // only for the up/down test: if both pass, the window stays at the centre. Otherwise
            // it tries above, then below, and returns to the centre with _vectMax when neither
            // passes.
            if (Math.Abs(_dotRL) > 5 && Math.Abs(_dotRLFull) > 5 && _currentPosition.x < 0)
            {
                _currentPosition = new Vector3(_centerVect.x + _gapX + _vector3Left.x + _arrowGap, _centerVect.y);
                _dotUD = Vector3.Dot(_currentPosition + _vector3Up, _vectMax); 
                _dotUDFull = Vector3.Dot(_currentPosition - _vector3Up, _vectMax);

                if (Math.Abs(_dotUD) > 5 && Math.Abs(_dotUDFull) > 5)
                {
                    _currentSide = _vectMax;
                    _currentPosition = _centerVect;
                }
                else
                {
                    _currentPosition =  new Vector3(_centerVect.x, _centerVect.y + _gapY + _vector3Up.y + _arrowGap);
                    _dotUDFull = Vector3.Dot(_currentPosition - _vector3Up, _vectMax); 

                    if (Math.Abs(_dotUDFull) <= 5)
                    {
                        _currentPosition = new Vector3(_centerVect.x, _centerVect.y - _gapY - _vector3Up.y - _arrowGap);
                        _dotUDFull = Vector3.Dot(_currentPosition - _vector3Up, _vectMax); 
                    }

                    _currentSide = _vectMin;

                    if (Math.Abs(_dotUDFull) <= 5)
                    {
                        _currentSide = _vectMax;
                        _currentPosition = _centerVect;
                    }
                }
            }
            else
            {
                // Otherwise it starts from the target centre and tests the opposite sides using
                // _vectMin.
                _currentPosition = _centerVect;
                
                _dotUDFull = Vector3.Dot(_currentPosition - _vector3Up, _vectMin);
                _dotRLFull = Vector3.Dot(_currentPosition - _vector3Left, _vectMin);
                
                Debug.LogWarning(_dotUDFull);
                Debug.LogWarning(_dotRLFull);

                // When the centre's x is beyond 1080 and both tests against _vectMin pass, the
                // window is shifted down and left by its own height and width.
                if (Math.Abs(_dotUDFull) > 5 && Math.Abs(_dotRLFull) > 5 && _currentPosition.x > 1080)
                {
                    _currentPosition = new Vector3(_centerVect.x - _windowWidth, _centerVect.y - _windowHeight);
                    _currentSide = _vectMin;
                }
                else
                {
                    // Otherwise it tries below the target and stays at the centre if both up/down
                    // tests pass. Failing that, it tests a side spot and ends at either the centre
                    // or the centre moved one window width plus _offset to the left.
                    _currentPosition = new Vector3(_centerVect.x, _centerVect.y - _gapY - _vector3Up.y - _arrowGap);
                    _dotUD = Vector3.Dot(_currentPosition + _vector3Up, _vectMin);
                    _dotUDFull = Vector3.Dot(_currentPosition - _vector3Up, _vectMin);
                    
                    if (Math.Abs(_dotUD) > 5 && Math.Abs(_dotUDFull) > 5)
                    {
                        _currentSide = _vectMin;
                        _currentPosition = _centerVect;
                    }
                    else
                    {
                        _currentPosition =  new Vector3(_centerVect.x - _gapX - _vector3Left.x - _arrowGap,  _centerVect.y);
                        _dotUDFull = Vector3.Dot(_currentPosition - _vector3Up, _vectMin);

                        if (Math.Abs(_dotUDFull) <= 5)
                        {
                            _currentSide = _vectMax;
                            _currentPosition = _centerVect;
                        }
                        else
                        {
                            _currentSide = _vectMax;
                            _currentPosition = _centerVect + _vector3Left;
                        }
                    }
                }
            }

            _rectTransform.transform.position = _currentPosition;

            _targetWindowWidth = _rectTransform.rect.width + _target.rect.width + _offset;
            _targetWindowHeight = _rectTransform.rect.height + _target.rect.height + _offset;
            // The window plus target size is taken as a fraction of the 1920x1080 reference. For
            // example, 200 + 100 + 20 = 320 wide gives 320/1920 ≈ 0.167, and on a 1920-wide screen
            // _deltaScreen.x becomes 1920/0.167 ≈ 11520.
            _targetCorrectWindowWidth = _targetWindowWidth / _mainScreen.x;
            _targetCorrectWindowHeight = _targetWindowHeight / _mainScreen.y;
            
            _deltaScreen = new Vector3(Screen.width / _targetCorrectWindowWidth,  Screen.height / _targetCorrectWindowHeight);

            // The callback from Init runs after each Draw, once the position has been set; the ?.
            // allows Init to be called with a null callback.
            _onScaled?.Invoke();
        }

        private Vector3 CorrectOnScreen(Vector3 currentPosition, Vector3 targetPosition)
            => Vector3.one - Vector3.Normalize(targetPosition - currentPosition);

        public virtual void Show()
        {
            IsVisible = true;
        }

        public virtual void Dispose()
        {
            IsVisible = false;
        }

        public virtual void OnHide()
        {
            IsVisible = false;
        }

        private void OnDisable()
        {
            _onClick?.Unsubscribe(_ => IsVisible = false);
            _onHide?.Unsubscribe(OnHide);
        }

        /// <summary>
        /// Whether the object's description is shown.
        /// </summary>
        public bool IsShow { get => IsVisible; set => IsVisible = value; }

        /// <summary>
        /// Where the object's description shows: the object's parent.
        /// </summary>
        public RectTransform Parent() => (RectTransform)transform.parent;
    }
}
