/*
 * Tracks an enemy's health and runs its death once: the hit that takes health to zero or below
 * plays the death animation, shows a kill alert and hands the object to Destroyer after a delay.
 * Initialize must run before any lethal hit, because Die calls the animator it stores, and Model
 * must be set by then because the alert reads it. Initialize also subscribes to underground
 * events, and OnDestroy removes that subscription. DoDamage wraps Damage so its callback fires
 * only on the step from alive to dead. Destroy is a separate exit that reports the remaining
 * health to the monster manager and fires the anxiety drop.
 */
using DG.Tweening;
using DamageSystem;
using DefaultNamespace;
using DefaultNamespace.Noise;
using System;
using System.Collections;
using Survival.Ai.Components.Interfaces;
using Survival.Ai.Enemy.Models;
using System.Collections.Generic;
using Survival.Ai.Monster;
using UnityEngine;
using Zenject;

namespace Survival.Ai.Components.Behaviour
{
    public partial class Mortal : DamageView, IMortal, IDamage, IDestroy, IEnemyModel, IEnemyHealth
    {
        [Inject] private AlertsShow _alertsShow;
        [Inject] private readonly AnxietyDrop _anxietyDrop;
        [Inject] private MonsterManager _monsterManager;
        [Inject] private readonly MonsterUnderground _monsterUnderground;
        
        [SerializeField] private float _health;
        [SerializeField] private float _maxHealth;
        [SerializeField] private float _timeForDying;
        [SerializeField] private float _timeForRemoving;

        private IMortalAnimation _animator;

        private float _health1;
        private bool _underground;

        public void Initialize(IMortalAnimation animator)
        {
            _animator = animator;
            _monsterUnderground.Listen(OnMonsterUnderground);
        }

        /// <summary>
        /// The event is raised with the affected object, so only events about this same GameObject
        /// change the flag.
        /// </summary>
        private void OnMonsterUnderground(bool underground, GameObject gameobject)
        {
            if (gameobject == gameObject)
                _underground = underground;
        }
        
        public EnemyModel Model { get; set; }

        public float Health
        {
            get => _health;
            set => _health = value;
        }

        /// <summary>
        /// Returns a fraction of maximum health: for example, 30 of 120 gives 0.25.
        /// </summary>
        public float GetHealthInPercentFromMax()
        {
            return _health / _maxHealth;
        }

        public void SetHealth(float health)
        {
            _health = health;
        }

        /// <summary>
        /// Returns true when the enemy is dead after the hit. A hit on an enemy that is already
        /// dead returns true at once, so Die is never started twice. For example, 10 health and 15
        /// damage leaves -5, starts Die and returns true.
        /// </summary>
        public bool Damage(float damage)
        {
            if (_health <= 0)
                return true;

            _health -= damage;
            if (_health > 0)
                return false;

            StartCoroutine(Die());
            return true;
        }

        private IEnumerator RemoveCorpse()
        {
            yield return new WaitForSeconds(_timeForRemoving);
            Destroyer.Add(gameObject);
        }

        private void ShowAlert(string name)
        {
            // An Advanced skeleton gets the KillNext alert, and every other type gets KillFirst.
            var alertType = Model.SkeletonType == SkeletonType.Advanced
                ? AlertType.KillNext
                : AlertType.KillFirst;
            _alertsShow.Show(alertType, name);
        }

        private IEnumerator Die()
        {
            ActivateDropCollider();

            _animator.Die();

            // The alert names the killed monster by its model's name key.
            ShowAlert(Model.NameKey);

            // Keeps the object in the scene for _timeForDying seconds so the death animation can
            // play before it is queued for removal.
            yield return new WaitForSeconds(_timeForDying);

            Destroyer.Add(gameObject);
        }

        private void ActivateDropCollider()
        {
        }

        /// <summary>
        /// The creature leaves: its health is kept for its next appearance and anxiety drops.
        /// </summary>
        public void Destroy()
        {
            // Passes the health left at the moment of leaving to the monster manager.
            _monsterManager.RemoveMonster(_health);
            _anxietyDrop.Fire();
        }

        /// <summary>
        /// Unsubscribes the handler that Initialize registered. Without this, the injected
        /// MonsterUnderground would keep calling into a destroyed component.
        /// </summary>
        public void OnDestroy()
        {
            _monsterUnderground.Unlisten(OnMonsterUnderground);
        }

        public bool IsDeath => _health <= 0;

        public bool DoDamage(float damage, Action onDie)
        {
            // The state is read before Damage changes it. With 5 health and 10 damage, wasDead is
            // false and dead is true, so onDie runs. A later hit finds wasDead true, so onDie is
            // skipped but true is still returned.
            var wasDead = IsDeath;
            var dead = Damage(damage);
            if (dead && !wasDead)
                onDie?.Invoke();
            return dead;
        }
    }
}
