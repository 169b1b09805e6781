using Survival.Ai.Components.Interfaces;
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

        public bool Pause
        {
            // The assignment only writes the value parameter, so setting Pause changes no state.
            set => value = value; 
        }

        /// <summary>
        /// The radius argument is not stored.
        /// </summary>
        public void InitializeLocator(ILocatorController locatorController, float radius)
        {
            _locatorController = locatorController;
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
        /// Turns the controller to the player whenever the player has moved since the last look.
        /// </summary>
        private void Locate()
        {
            var player = GameObject.FindGameObjectWithTag("Player");
            if (_locatorController == null || player == null || player.transform.position == _target)
                return;
            _target = player.transform.position;
            _locatorController.SetNewTarget(player.transform);
        }
    }
}
