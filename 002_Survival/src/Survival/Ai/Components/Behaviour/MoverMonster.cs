using DG.Tweening;
using Survival.Ai.Components.Interfaces;
using UnityEngine;

namespace Survival.Ai.Components.Behaviour
{
    /// <summary>
    /// Moves a monster with a CharacterController toward Point; also holds a dig controller.
    /// </summary>
    [RequireComponent(typeof(CharacterController))]
    public class MoverMonster : MonoBehaviour, IMover, IPause
    {
        [SerializeField] private float _speed;
        [SerializeField] private float _minDistance;
        /// <summary>
        /// Serialized so the current moving state is visible in the inspector.
        /// </summary>
        [SerializeField]private bool _isInMove;

        private CharacterController _character;
        private IMoveController _controller;
        private ILocatorController _locator;
        private IDigController _digController;
        private float _distance;
        /// <summary>
        /// Distance change per check used to tell that the monster is stuck.
        /// </summary>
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
        }

        private void LateUpdate()
        {
        }

        private void Move()
        {
        }

        private float CalculateSpeed()
        {
            // Speed is zero until a locator is set; otherwise the base speed is scaled by the
            // locator's multiplier.
            return _locator == null ? 0f : _speed * _locator.SpeedMultiply;
        }

        protected void Awake()
        {
        }

        private void SetMotion(bool inMove)
        {
            _isInMove = inMove;
        }
    }
}
