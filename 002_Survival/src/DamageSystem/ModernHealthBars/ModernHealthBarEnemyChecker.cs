using Survival.Helpers;
using Survival.Models;
using Survival.Views;
using UnityEngine;
using Zenject;

namespace DamageSystem.ModernHealthBars
{
    /// <summary>
    /// Checked every frame through ITickable, so the work in Tick must stay cheap.
    /// </summary>
    public class ModernHealthBarEnemyChecker : ITickable
    {
        private readonly Caster _caster;
        private readonly IHealthBars _healthBars;
        private readonly Survival.Views.Movement _movement;
        /// <summary>
        /// Remembers the last enemy aimed at, so the bar is not rebuilt while the target stays the
        /// same.
        /// </summary>
        private GameObject _lastEnemy;
        /// <summary>
        /// Time of the last hide, kept so hiding and reshowing can be spaced out.
        /// </summary>
        private float _lastHideTime;

        public void Tick()
        {
        }

        private void Check()
        {
        }

        private GameObject CastToEnemy()
        {
            return null;
        }

        private void SetScaleAndPosition(GameObject go)
        {
        }

        /// <summary>
        /// Position is worked out from the target object, so the bar follows the enemy.
        /// </summary>
        private Vector3 GetPosition(GameObject go)
        {
            return default;
        }

        private void Show(GameObject go)
        {
        }
    }
}
