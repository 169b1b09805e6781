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
            _controller = controller;
            _reaction = reaction;
        }

        private void Start()
        {
            _sqrStopDistance = _stopDistance * _stopDistance;
            _player = GameObject.FindGameObjectWithTag("Player")?.transform;
        }
        
        /// <summary>
        /// The first refresh comes after the reaction time.
        /// </summary>
        private void OnEnable()
        {
            InvokeRepeating(nameof(Run), _reaction, _timeInterval);
        }

        private void OnDisable()
        {
            CancelInvoke(nameof(Run));
        }

        /// <summary>
        /// Sends the navigator to where the player is now, unless the player is already near.
        /// </summary>
        private void Run()
        {
            if (_controller == null || _player == null || CheckDistance())
                return;
            _controller.Point = _player.position;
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
