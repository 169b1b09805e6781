using Survival.Ai.Components.Interfaces;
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
            Check();
        }

        /// <summary>
        /// An enemy in the sight gets its bar (its scale set as it comes into the sight); the bar
        /// goes when none is.
        /// </summary>
        private void Check()
        {
            var enemy = CastToEnemy();
            if (enemy == null)
            {
                if (_lastEnemy == null)
                    return;
                _lastEnemy = null;
                _lastHideTime = Time.time;
                _healthBars.Hide();
                return;
            }

            if (enemy != _lastEnemy)
                SetScaleAndPosition(enemy);
            Show(enemy);
        }

        /// <summary>
        /// What the sight meets first, when it is a living enemy (a creature with health and a
        /// model).
        /// </summary>
        private GameObject CastToEnemy()
        {
            var hit = _caster.Cast(SightDistance, Physics.AllLayers);
            if (hit == null)
                return null;
            var health = hit.GetComponentInParent<IEnemyHealth>();
            return health != null && health.Health > 0 && hit.GetComponentInParent<IEnemyModel>()?.Model != null
                ? ((Component)health).gameObject
                : null;
        }

        /// <summary>
        /// Nearer enemies get the bigger bar: full size beside the player, half at the end of the
        /// sight.
        /// </summary>
        private void SetScaleAndPosition(GameObject go)
        {
            var distance = Vector3.Distance(_movement.transform.position, go.transform.position);
            _healthBars.SetScale(Mathf.Lerp(1f, 0.5f, distance / SightDistance));
            _healthBars.SetPosition(GetPosition(go));
        }

        /// <summary>
        /// Position is worked out from the target object, so the bar follows the enemy.
        /// </summary>
        private Vector3 GetPosition(GameObject go)
        {
            var collider = go.GetComponentInChildren<Collider>();
            var top = collider != null
                ? new Vector3(collider.bounds.center.x, collider.bounds.max.y, collider.bounds.center.z)
                : go.transform.position;
            return _caster.GetScreenPosition(top);
        }

        private void Show(GameObject go)
        {
            _lastEnemy = go;
            _healthBars.ShowEnemy(go.GetComponentInParent<IEnemyModel>().Model, go.GetComponent<IEnemyHealth>().Health);
            _healthBars.SetPosition(GetPosition(go));
        }

        /// <summary>
        /// How far the sight reaches for an enemy.
        /// </summary>
        private const float SightDistance = 30f;
    }
}
