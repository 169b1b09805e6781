using Survival.Models;
using Survival.Scales.Interfaces;
using UnityEngine;
using Zenject;

namespace Installers
{
    /// <summary>
    /// Counts the player's hunger and thirst down with time: each falls by its settings' Decreasing
    /// every Delay seconds, not below 0.
    /// </summary>
    public class HungerCountController : MonoBehaviour
    {
        [Inject] private PlayerStatus _status;

        /// <summary>
        /// Whether hunger or thirst has fallen to 0.
        /// </summary>
        public bool IsStarving => _status.Hunger.Value == 0 || _status.Thirst.Value == 0;

        private void Update()
        {
            if (_status.Dead)
                return;
            Count(_status.Hunger);
            Count(_status.Thirst);
        }

        private static void Count(IStatus status)
        {
            if (status.Period <= 0)
                return;
            status.Timer += Time.deltaTime;
            if (status.Timer < status.Period)
                return;
            status.Timer -= status.Period;
            status.SetValue(Mathf.Max(0, status.Value - status.Decreasing));
        }
    }
}
