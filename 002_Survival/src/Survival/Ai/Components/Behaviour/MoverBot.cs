using Survival.Ai.Components.Interfaces;
using Survival.Controllers;
using UnityEngine;
using UnityEngine.AI;

namespace Survival.Ai.Components.Behaviour
{
    /// <summary>
    /// Moves a helper bot with a NavMeshAgent toward Point, stopping within MinDistance.
    /// </summary>
    [RequireComponent(typeof(NavMeshAgent))]
    public class MoverBot : MonoBehaviour, IMover, IPause
    {
        [SerializeField] private float _speed;
        [SerializeField] private float _minDistance;
        
        private NavMeshAgent _character;
        private IMoveController _controller;
        private bool _inMove;
        private Vector3 _lastPosition;
        /// <summary>
        /// Ladder the bot is currently using, if any.
        /// </summary>
        private LadderForBot _botLadder;
        private Vector3 _point;
        private bool _pause;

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

        private void Moving()
        {
        }

        private void SetMotion(bool inMove)
        {
            _inMove = inMove;
        }

        /// <summary>
        /// Bots use the configured speed directly, with no locator multiplier.
        /// </summary>
        private float CalculateSpeed()
        {
            return _speed;
        }

        /// <summary>
        /// Called every physics step while another collider stays inside this trigger.
        /// </summary>
        private void OnTriggerStay(Collider other)
        {
        }
    }
}
