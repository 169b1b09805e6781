/*
 * Steers a NavMeshAgent toward a point set from outside. Each frame it either sets the agent's
 * destination to that point or to its own position, which holds it in place. Touching a ladder
 * trigger records that ladder and asks the controller to climb toward the point's height. While
 * the player is on the recorded ladder, the bot neither walks nor climbs. The controller is
 * notified only when the moving state flips, and speed is the plain _speed with no multiplier.
 */
using Survival.Ai.Components.Interfaces;
using Survival.Controllers;
using UnityEngine;
using UnityEngine.AI;

namespace Survival.Ai.Components.Behaviour
{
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
        /// The last ladder trigger the bot stayed in. It is kept after the bot leaves that trigger,
        /// so that ladder's _isPlayer flag goes on gating movement.
        /// </summary>
        private LadderForBot _botLadder;
        private Vector3 _point;
        private bool _pause;

        public void Initialize(object controller, float speed)
        {
            _controller = (IMoveController)controller;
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
            _character = GetComponent<NavMeshAgent>();
            _point = _lastPosition = transform.position;
        }

        /// <summary>
        /// Walks on while farther than MinDistance from Point, and waits at a ladder the player is
        /// on; tells the controller when it starts or stops.
        /// </summary>
        private void Move()
        {
            // This is a full 3D distance, unlike the flattened one in Mover. For example, a point
            // 2 above with a minimum of 1 keeps the bot moving.
            var inMove = Vector3.Distance(transform.position, _point) > _minDistance
                && (_botLadder == null || !_botLadder._isPlayer);
            if (inMove)
                Moving();
            else
                _character.SetDestination(transform.position);
            _lastPosition = transform.position;
            if (inMove == _inMove)
                return;
            SetMotion(inMove);
            _controller.InMove = inMove;
            _controller.CheckMoveActity();
        }

        private void Moving()
        {
            // Speed is copied to the agent on each moving frame, so a Speed change takes effect on
            // the next frame.
            _character.speed = CalculateSpeed();
            _character.SetDestination(_point);
        }

        private void SetMotion(bool inMove)
        {
            _inMove = inMove;
        }

        private float CalculateSpeed()
        {
            return _speed;
        }

        private void OnTriggerStay(Collider other)
        {
            var ladder = other.GetComponent<LadderForBot>();
            if (ladder == null || _controller == null)
                return;
            // On a ladder it climbs toward Point's height, unless the player is on it.
            _botLadder = ladder;
            // Mathf.Sign gives 1 for zero or positive values and -1 for negative ones, so the bot
            // climbs up when the point is level with it. The first argument is false while the
            // player is on the ladder.
            _controller.Climb(!ladder._isPlayer, Mathf.Sign(_point.y - transform.position.y));
        }
    }
}
