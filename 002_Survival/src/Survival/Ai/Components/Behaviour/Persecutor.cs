using UnityEngine;

namespace Survival.Ai.Components.Behaviour
{
    /// <summary>
    /// Chases the player, refreshing the navigator target every _timeInterval seconds.
    /// </summary>
    public class Persecutor : MonoBehaviour
    {
        [SerializeField] private float _timeInterval = 0.3f;
        /// <summary>
        /// Chasing halts inside this range; _sqrStopDistance holds it squared for cheaper
        /// comparison, e.g. 5 gives 25.
        /// </summary>
        [SerializeField] private float _stopDistance = 5f;

        private float _sqrStopDistance;
        private float _reaction;
        private Transform _player;
        private Interfaces.INavigatorController _controller;

        public void Initialize(Interfaces.INavigatorController controller, float reaction)
        {
        }

        private void Start()
        {
        }
        
        private void OnEnable()
        {
        }

        private void OnDisable()
        {
        }

        private void Run()
        {
        }

        public bool Active { set => enabled = value; }

        public void Destroy() => Destroy(this);

        /// <summary>
        /// Whether it chases: switched on and knowing the player.
        /// </summary>
        public bool CheckAggression() => enabled && _player != null;

        /// <summary>
        /// Whether the player is inside the stop distance.
        /// </summary>
        public bool CheckDistance() => _player != null && (_player.position - transform.position).sqrMagnitude <= _sqrStopDistance;
    }
}
