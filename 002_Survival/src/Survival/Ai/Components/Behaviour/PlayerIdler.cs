using Survival.Ai.Components.Interfaces;
using Survival.Ai.Targets.TargetRealisations;
using UnityEngine;

namespace Survival.Ai.Components.Behaviour
{
    /// <summary>
    /// Locator that keeps a bot idling near the player, picking targets every _timeInterval
    /// seconds.
    /// </summary>
    public class PlayerIdler : MonoBehaviour, ILocator, IPause
    {
        [SerializeField] private float _timeInterval;

        private ILocatorController _locatorController;
        private Vector3 _target;
        private float _radius;

        public bool Pause
        {
            // The assignment only writes the value parameter, so setting Pause changes no state.
            set => value = value; 
        }

        /// <summary>
        /// The player within radius is the controller's target.
        /// </summary>
        public void InitializeLocator(ILocatorController locatorController, float radius)
        {
            _locatorController = locatorController;
            _radius = radius;
        }

        /// <summary>
        /// An active bot goes its own way; an idle one keeps by the player.
        /// </summary>
        public void SetBotAsActive(bool active)
        {
            enabled = !active;
        }
        
        private void OnEnable()
        {
            InvokeRepeating(nameof(Locate), 0f, _timeInterval);
        }

        private void OnDisable()
        {
            CancelInvoke(nameof(Locate));
        }

        /// <summary>
        /// Hands the controller the player's target while he is within the radius, and turns it to
        /// the player whenever he has moved since the last look.
        /// </summary>
        private void Locate()
        {
            var player = GameObject.FindGameObjectWithTag("Player");
            if (_locatorController == null || player == null)
                return;
            if ((player.transform.position - transform.position).sqrMagnitude <= _radius * _radius)
                _locatorController.LocateTarget = player.GetComponent<IEnemyTarget>();
            if (player.transform.position == _target)
                return;
            _target = player.transform.position;
            _locatorController.SetNewTarget(player.transform);
        }
    }
}
