/*
 * Each frame, asks IEnemyTargetsManager for a target within _detectRadius of this object and hands
 * any target found to the callback set by Listen.
 */
using System;
using Survival.Ai.Components.Interfaces;
using Survival.Ai.Targets;
using Survival.Ai.Targets.TargetRealisations;
using UnityEngine;
using Zenject;

namespace DefaultNamespace.IndependentEnemies.StandardComponents
{
    public class IndependentEnemyTargetsDetector : MonoBehaviour, IEnemyTargetDetector
    {
        [Inject] private IEnemyTargetsManager _enemyTargetsManager;
        private Action<IEnemyTarget> _onDetect;
        private float _detectRadius;

        public void Listen(Action<IEnemyTarget> onDetect, float detectRadius = 6f)
        {
            _detectRadius = detectRadius;
            _onDetect = onDetect;
        }

        public void UnListen()
        {
            _onDetect = null;
        }

        private void Update()
        {
            DetectTarget();
        }

        private void DetectTarget()
        {
            var target = _enemyTargetsManager.GetTargetInArea(transform.position, _detectRadius);

            if (target != null)
            {
                _onDetect?.Invoke(target);
                // The callback fires once and is then cleared, so Listen must be called again to
                // hear of a new target. Before Listen runs, the radius is 0.
                _onDetect = null;
            }
        }
    }
}
