/*
 * Walks a CharacterController enemy on the ground toward a point set from outside. Each frame it
 * applies a fixed downward gravity motion, turns to face the way it is going, and can refuse to
 * move when a water-avoidance check fails. Initialize supplies the move controller and,
 * optionally, a locator whose SpeedMultiply scales speed; with no locator the speed is zero and it
 * never walks. Work runs in LateUpdate unless paused or not yet initialized, and the controller
 * hears only when the moving state flips.
 */
using DefaultNamespace;
using Survival.Ai.Components.Interfaces;
using Survival.Signals;
using UnityEngine;
using Zenject;

namespace Survival.Ai.Components.Behaviour
{
    [RequireComponent(typeof(CharacterController))]
    public class Mover : MonoBehaviour, IMover, IPause
    {
        /// <summary>
        /// Used as a constant fall speed in units per second, not as an acceleration; MoverMonster
        /// shares it.
        /// </summary>
        public const float GRAVITY = 9.8f;

        [SerializeField] private float _speed;
        [SerializeField] private float _minDistance;
        [SerializeField] private bool _waterAvoidanceOn;
        [Inject] private PlayerOutRaft _playerOutRaft;
        
        private ICheck _waterAvoidance;
        private CharacterController _character;
        private IMoveController _controller;
        private ILocatorController _locator;
        private bool _inMove;
        private Vector3 _point;
        private bool _pause;
        private Vector3 _lastPosition;

        public void Initialize(object controller, float speed)
        {
            // The direct cast throws if the object is not an IMoveController, while the as-cast
            // below just leaves the locator null.
            _controller = (IMoveController)controller;
            _locator = controller as ILocatorController;
            _speed = speed;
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

        public bool Pause
        {
            set => _pause = value;
        }

        private void LateUpdate()
        {
            if (_pause || _controller == null)
                return;
            Move();
        }

        protected void Awake()
        {
            _character = GetComponent<CharacterController>();
            _point = _lastPosition = transform.position;
            // The checker is built only when the inspector flag is on at Awake, so turning the
            // flag on later has no effect.
            if (_waterAvoidanceOn)
                _waterAvoidance = new Checkers.WaterAvoidance(_playerOutRaft, gameObject);
        }

        /// <summary>
        /// Walks toward Point on the ground (gravity pulls it down each frame) and tells the
        /// controller when it starts or stops.
        /// </summary>
        private void Move()
        {
            var direction = _point - transform.position;
            // Flattening the direction means height differences count neither toward the distance
            // nor toward the facing. For example, a point 3 above and 0.5 across is 0.5 away.
            direction.y = 0f;
            var speed = CalculateSpeed();
            var inMove = speed > 0f && direction.magnitude > _minDistance
                && (_waterAvoidance == null || _waterAvoidance.Check());
            var motion = Vector3.down * (GRAVITY * Time.deltaTime);
            if (inMove)
            {
                // The step is capped so the enemy stops at _minDistance instead of overshooting.
                // With speed 4 and a frame time of 0.02 the step is 0.08, but if the distance is
                // 1.05 and the minimum is 1, it moves only 0.05.
                motion += direction.normalized * Mathf.Min(speed * Time.deltaTime, direction.magnitude - _minDistance);
                // inMove guarantees the flattened direction has a length above _minDistance, so
                // LookRotation gets a non-zero vector.
                transform.rotation = Quaternion.LookRotation(direction);
            }

            _lastPosition = transform.position;
            _character.Move(motion);
            // The controller is told only about transitions, not about every frame of movement.
            if (inMove == _inMove)
                return;
            SetMotion(inMove);
            _controller.InMove = inMove;
            _controller.CheckMoveActity();
        }

        private float CalculateSpeed()
        {
            return _locator == null ? 0f : _speed * _locator.SpeedMultiply;
        }

        private void SetMotion(bool inMove)
        {
            _inMove = inMove;
        }
    }
}
