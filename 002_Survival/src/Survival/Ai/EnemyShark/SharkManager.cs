/*
 * Implements the enemy manager for a shark. Initialiaze stores the model and starts health at its
 * MaxHP. Pause, resume, start and destroy are all passed to the SharkMove on the same object.
 * Health and the aggressive flag are kept here and set only through DoDamage and SetAggressiveNow.
 */
using Survival.Ai.Enemy.Interfaces;
using Survival.Ai.Enemy.Models;
using UnityEngine;

namespace Survival.Ai.EnemyShark
{
    /// <summary>
    /// The manager on a shark's object: its model, its health and its movement.
    /// </summary>
    public class SharkManager : MonoBehaviour, IEnemyManager
    {
        public SharkTypes _type;

        private EnemyModel _model;
        private float _health;
        private bool _isAggressiveNow;

        /// <summary>
        /// _model is null until Initialiaze runs, so both uid getters return null before then.
        /// </summary>
        public string GetUid => _model?.Uid;
        public string GetTruncateUid => _model?.TruncateUid;
        public EnemyModel GetModel => _model;
        public GameObject GetObject => gameObject;

        /// <summary>
        /// GetComponent runs on every call, so a SharkMove must sit on the same GameObject.
        /// </summary>
        public void Pause() => GetComponent<SharkMove>().Pause();

        public void Resume() => GetComponent<SharkMove>().Resume();

        public void Initialiaze(GameObject obj, EnemyModel model)
        {
            _model = model;
            _health = model.MaxHP;
        }

        public void StartEnemy() => GetComponent<SharkMove>().Resume();

        /// <summary>
        /// Health is not floored at zero: 10 health minus 15 damage leaves -5.
        /// </summary>
        public void DoDamage(float damage) => _health -= damage;

        public bool IsAggressiveNow() => _isAggressiveNow;

        public void SetAggressiveNow(bool value) => _isAggressiveNow = value;

        public void Destroy() => GetComponent<SharkMove>().Stop();
    }
}
