/*
 * Represents one crab enemy to the enemy system. It holds the crab's model and scene object and
 * forwards pause, start and damage calls to the controller. On Destroy it grants experience,
 * spawns a drop container, counts the kill in analytics, and then tears down the controller and
 * the object. Initialiaze supplies the object and model that the other members read; Zenject
 * injects the analytics and signal objects.
 */
using DropContainers;
using Survival.Ai.Components.Interfaces;
using Survival.Ai.Enemy.Interfaces;
using Survival.Ai.Enemy.Models;
using Survival.Signals;
using UnityEngine;
using Zenject;

namespace Survival.Ai.Crab
{
    using Acme.Analytics;
    using Signals;

    public class CrabManager : IEnemyManager
    {
        public string GetUid => _model.Uid;
        public string GetTruncateUid => _model.TruncateUid;
        public EnemyModel GetModel => _model;
        public GameObject GetObject => _obj;

        public IEnemyController GetController => _brain;
        
        private EnemyModel _model;
        private GameObject _obj;
        private DropContainerComponent _dropContainer;
        private IEnemyController _brain;
        private bool _isAggressiveNow;
        
        [Inject] private AnalyticsManager _analytics;
        [Inject] protected readonly AddExperience AddExperience;
        [Inject] private EnemyDestroy _enemyDestroy;

        public void Pause() => _brain.Pause = true;
        public void Resume() => _brain.Pause = false;

        public void Destroy()
        {
            // OnDie runs first while _obj still exists, because it reads _obj.transform for the
            // experience effect.
            OnDie();
            _brain.Destroy();
            Object.Destroy(_obj);
        }

        public void Initialiaze(GameObject obj, EnemyModel model)
        {
            _obj = obj;
            _model = model;
        }

        /// <summary>
        /// The speed is RuneSpeed times SpeedMultiplier, for example 2 × 1.5 = 3.
        /// </summary>
        public void StartEnemy() => _brain.SetSpeed(_model.RuneSpeed * _model.SpeedMultiplier);
        /// <summary>
        /// The death flag returned by the controller is discarded.
        /// </summary>
        public void DoDamage(float damage) => _brain.Damage(damage);
        public bool IsAggressiveNow() => _isAggressiveNow;
        public void SetAggressiveNow(bool value) => _isAggressiveNow = value;
        
        private void OnDie()
        {
            if (!_model.IsExperienceAfterPlayerLevel)
                AddExperience.Invoke(_model.Experience, _obj.transform, _model.FxGetExperience);
            MakeDropContainer();
        }
        
        private void MakeDropContainer()
        {
            Debug.Log($"<color=green>* dropContainerComponent:{_dropContainer}</color>");
            var container = _dropContainer.MakeContainer();
            Debug.Log($"<color=yellow>* container: {container} : {container.transform.position}</color>");
            container.SetActive(true);

            // Kills are counted under the truncated uid.
            _analytics.Inc("enemies_destroyed").By(name: _model.TruncateUid);
        }
    }
}
