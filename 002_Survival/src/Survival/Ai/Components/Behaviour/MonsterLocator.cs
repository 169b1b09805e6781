/*
 * Steers a monster's NavMeshAgent. Locate asks the injected targets manager for its
 * highest-priority target and sends the agent to it when it is within the stop distance. Otherwise
 * it sends the agent back to the spawn point. The spawn point is taken in Awake, and its height is
 * sampled on the NavMesh in Start.
 */
using Survival.Ai.Components.Interfaces;
using Survival.Ai.Targets;
using Survival.Ai.Targets.TargetRealisations;
using UnityEngine;
using UnityEngine.AI;
using Zenject;

namespace Survival.Ai.Components.Behaviour
{
    public class MonsterLocator : AbstractLocator
    {
        [SerializeField] private float _stopDistance;
        private float _sqrStopDistance;
        private Vector3 _position;

        private float _height;
        
        [Inject] private IEnemyTargetsManager _targetsManager;
        

        private Vector3 _target;

        private void Start()
        {
            // Squared once so the range check avoids a square root. A stop distance of 5 gives 25,
            // and a target 4 units away gives 16, which is within range.
            _sqrStopDistance = _stopDistance * _stopDistance;
            // Looks for the nearest NavMesh point within 20 units of the start, in the agent's
            // areas, and falls back to a height of 0 if none is found.
            _height = NavMesh.SamplePosition(transform.position, out NavMeshHit hit, 20, Agent.areaMask) 
                ? hit.position.y
                : 0;
        }

        protected override void Locate()
        {
            var player = _targetsManager.GetMorePriority();
            // The fallback rebuilds the spawn point, reading its stored second component as z and
            // using the sampled height for y.
            if(CheckTarget(player)) Agent.SetDestination(player.Position);
            else Agent.SetDestination(new(_startPosition.x, _height, _startPosition.y));
        }

        /// <summary>
        /// Null-safe, with the comparison inclusive at exactly the stop distance.
        /// </summary>
        private bool CheckTarget(IEnemyTarget target) => 
            target != null &&
            target.Position != null &&
            (target.Position - transform.position).sqrMagnitude <= _sqrStopDistance;

        private void OnDrawGizmos()
        {
            var position = transform.position;
            var gizmosColor = Gizmos.color;
            // The sphere shows the stop distance, the range inside which the monster chases.
            Gizmos.color = Color.green * .7f;
            Gizmos.DrawSphere(position, _stopDistance);
            Gizmos.color = gizmosColor;
        }

        /// <summary>
        /// The agent that walks the monster; the start position is kept as (x, z).
        /// </summary>
        private NavMeshAgent Agent => GetComponent<NavMeshAgent>();

        private Vector2 _startPosition;

        private void Awake() => _startPosition = new Vector2(transform.position.x, transform.position.z);
    }
}
