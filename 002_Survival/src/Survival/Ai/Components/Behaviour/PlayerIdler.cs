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

        public void SetBotAsActive(bool active)
        {
        }
        
        private void OnEnable()
        {
        }

        private void OnDisable()
        {
        }

        private void Locate()
        {
        }
    }
}
