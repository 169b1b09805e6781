using DefaultNamespace;
using Survival.Ai.Components.Interfaces;
using Survival.Signals;
using UnityEngine;
using Zenject;

namespace Survival.Ai.Components.Behaviour
{
    /// <summary>
    /// Moves the creature with a CharacterController toward Point, stopping within MinDistance.
    /// </summary>
    [RequireComponent(typeof(CharacterController))]
    public class Mover : MonoBehaviour, IMover, IPause
    {
        /// <summary>
        /// Downward acceleration in units per second squared.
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
        }

        protected void Awake()
        {
        }

        private void Move()
        {
        }

        private float CalculateSpeed()
        {
            // Without a locator the speed is zero, so the creature stays still until one is set.
            return _locator == null ? 0f : _speed * _locator.SpeedMultiply;
        }

        /// <summary>
        /// Records whether the creature is moving.
        /// </summary>
        private void SetMotion(bool inMove)
        {
            _inMove = inMove;
        }
    }
}
