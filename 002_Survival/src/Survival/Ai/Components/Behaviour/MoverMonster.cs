/*
 * Walks a CharacterController monster on the ground toward a point with gravity and a capped step,
 * in the same way as Mover but without water avoidance. Before each step it measures how far it
 * actually moved during the previous frame. If it was marked as moving but covered no more than
 * the stuck distance, it asks the dig controller to dig in. The locator and dig controller are
 * optional interfaces of the controller object, and the move controller hears only about state
 * changes.
 */
using DG.Tweening;
using Survival.Ai.Components.Interfaces;
using UnityEngine;

namespace Survival.Ai.Components.Behaviour
{
    [RequireComponent(typeof(CharacterController))]
    public class MoverMonster : MonoBehaviour, IMover, IPause
    {
        [SerializeField] private float _speed;
        [SerializeField] private float _minDistance;
        /// <summary>
        /// Serialized, so the value set in the inspector decides whether the first frame counts as
        /// a change of state.
        /// </summary>
        [SerializeField]private bool _isInMove;

        private CharacterController _character;
        private IMoveController _controller;
        private ILocatorController _locator;
        private IDigController _digController;
        private float _distance;
        private float _stuckDeltaDistance;
        private bool _isPause;
        private bool _isNewPoint;
        private Vector3 _point;
        private Vector3 _lastPosition;

        public bool Pause
        {
            set => _isPause = value;
        }

        public Vector3 Point
        {
            set => _point = value;
        }

        public float MinDistance
        {
            set => _minDistance = value;
        }

        public float Speed
        {
            set => _speed = value;
        }

        public void Initialize(object controller, float speed)
        {
            _controller = (IMoveController)controller;
            _locator = controller as ILocatorController;
            // May be null; the dig call below uses a null-conditional to allow for that.
            _digController = controller as IDigController;
            _speed = speed;
        }

        private void LateUpdate()
        {
            if (_isPause || _controller == null)
                return;
            Move();
        }

        /// <summary>
        /// Walks toward Point on the ground; a monster that walked no farther than the stuck
        /// distance since the last frame digs in.
        /// </summary>
        private void Move()
        {
            // _lastPosition was saved just before the previous frame's CharacterController.Move,
            // so this is the distance that move covered, including any gravity slide.
            _distance = Vector3.Distance(transform.position, _lastPosition);
            // Uses the moving flag from the previous frame, which matches the distance just
            // measured.
            if (_isInMove && _distance <= _stuckDeltaDistance)
                _digController?.DigIn();

            var direction = _point - transform.position;
            direction.y = 0f;
            var speed = CalculateSpeed();
            var inMove = speed > 0f && direction.magnitude > _minDistance;
            var motion = Vector3.down * (Mover.GRAVITY * Time.deltaTime);
            if (inMove)
            {
                // The step is capped at the distance left beyond _minDistance. With speed 4 and a
                // frame time of 0.02 the step is 0.08, unless less than that remains.
                motion += direction.normalized * Mathf.Min(speed * Time.deltaTime, direction.magnitude - _minDistance);
                transform.rotation = Quaternion.LookRotation(direction);
            }

            _lastPosition = transform.position;
            _character.Move(motion);
            // Only transitions reach the controller.
            if (inMove == _isInMove)
                return;
            SetMotion(inMove);
            _controller.InMove = inMove;
            _controller.CheckMoveActity();
        }

        private float CalculateSpeed()
        {
            return _locator == null ? 0f : _speed * _locator.SpeedMultiply;
        }

        protected void Awake()
        {
            _character = GetComponent<CharacterController>();
            _point = _lastPosition = transform.position;
        }

        private void SetMotion(bool inMove)
        {
            _isInMove = inMove;
        }
    }
}
