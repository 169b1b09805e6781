/*
 * Holds the shared life cycle of an enemy: Initialiaze stores the model and object, creates the
 * command controller and subscribes to the action-done signal and to movement events, and
 * StartEnemy enables the behaviour tree. An action runs from Attack, which a subclass fulfils
 * through ActionStart, to attackTarget, which fires the action-done signal with the truncated uid.
 * OnActionDone matches that uid, grants experience, clears mob aggression and starts the enemy
 * again. Damage lowers current health and sets up the drop container, and Destroy stops movement
 * and attack, announces the removal and destroys the object.
 */
using System.Collections.Generic;
using DefaultNamespace.Survival.Ai.Enemy.Interfaces;
using Survival.Ai.Components;
using Survival.Ai.Components.Interfaces;
using Survival.Ai.Enemy;
using Survival.Ai.Enemy.Interfaces;
using Survival.Ai.Enemy.Models;
using UnityEngine;
using Zenject;
using System;
using Construct.Model;
using DropContainers;
using Pathfinding;
using Survival.Ai.EnemyShark;
using Survival.Controllers;
using Survival.Signals;

namespace DefaultNamespace.Survival.Ai.Enemy
{
    public abstract partial class BaseEnemyManager : IEnemyManager, IDestroy
    {
        [Inject] protected EnemyActionDone _actionDone;
        [Inject] protected EnemyCreate _enemyCreate;
        [Inject] protected EnemyDestroy _enemyDestroy;
        [Inject] protected EnemyFabric _enemyFabric;

        [Inject] protected Acme.Analytics.AnalyticsManager _analytics;
        [Inject] protected readonly AddExperience AddExperience;

        /// <summary>
        /// Created empty in Initialiaze; subclasses queue steps here, and a non-empty list holds
        /// back their attack scheduling.
        /// </summary>
        protected List<Step> _sequence;
        protected int _markerForSequence;
        protected EnemyModel _model;
        protected GameObject _obj;
        protected IEnemyMove _move;
        protected IEnemyAttack _attack;
        protected DropContainerComponent _dropContainer;
        protected BaseDamageableView _damageable;

        protected float _currentHp;
        private bool _isAggressiveNow;
        private bool _isAlreadyPlayerKickUs;


        public EnemyModel GetModel => _model;
        public string GetUid => _model?.Uniqualize;
        /// <summary>
        /// Returns the first four characters of the model's uid, e.g. "ab12cd" gives "ab12". A
        /// shorter uid or a null model gives an empty string, since the lifted comparison with null
        /// is false. This short form is what attackTarget fires and OnActionDone matches.
        /// </summary>
        public string GetTruncateUid => _model?.Uniqualize.Length >= 4 ? _model.Uniqualize.Substring(0, 4) : string.Empty;
        public GameObject GetObject => _obj;
        public IEnemyController GetController { get; }

        protected bool _isDie;


        public abstract void ActionStart();

        /// <summary>
        /// Subclasses must assign _move before calling this, since Listen and InitializeEvent use
        /// it. The command controller is created before Listen because Listen subscribes its
        /// methods.
        /// </summary>
        public virtual void Initialiaze(GameObject obj, EnemyModel model)
        {
            _model = model;
            _obj = obj;

            _sequence = new List<Step>();

            _commandController = new CommandController();
            Listen();
            _move.InitializeEvent(OnVehicleMoved);
        }

        public virtual void StartEnemy()
        {
            // Enabling the behaviour tree is skipped when no controller is set.
            if (_btController != null)
                _btController.Enable();
        }

        private void Listen()
        {
            _actionDone.Listen(OnActionDone);
            // Movement feeds the command controller: the guy-move signal goes to SubCommand and
            // each kick goes to AddCommand.
            _move.GetIsGuyMove().Listen(_commandController.SubCommand);
            _move.KickEvent += _commandController.AddCommand;
        }

        protected virtual void OnVehicleMoved(string name, int point)
        {
        }

        protected int ScoreDamage()
        {
            // Example: Damage 10 and ScoreDamageForPlayer 5 give 15 when AmountShareExp is 1,
            // otherwise 10.
            var scoreDamage = _model.Damage;
            if (_analytics.AmountShareExp == 1)
                scoreDamage += _model.ScoreDamageForPlayer;
            return scoreDamage;
        }

        private void OnActionDone(string uid, TypeEndAction type)
        {
            // Only the signal carrying this enemy's truncated uid is handled; signals for other
            // enemies are ignored.
            if (GetTruncateUid.CompareTo(uid) == 0)
            {
                // A cancelled action only drops mob aggression and keeps the subscription, so a
                // later completion is still heard.
                if (type == TypeEndAction.Cancel)
                {
                    if (_isAggressiveNow == true && GetModel.TypeEnemy == TypeEnemy.Mob)
                    {
                        SetAggressiveNow(false);
                    }
                    return;
                }
                EnemySfx.Play(EnemySfxType.Attack, _model.EnemyName, GetObject);
                // Unsubscribes after the first completed action, so the sound and the experience
                // come once per subscription.
                _actionDone.Unlisten(OnActionDone);
                AddExperience.Invoke(GetModel.TypeEnemy, ScoreDamage());

                if (_isAggressiveNow == true && GetModel.TypeEnemy == TypeEnemy.Mob)
                {
                    SetAggressiveNow(false);
                }

                // Re-enables the behaviour tree; a subclass overriding StartEnemy runs its own
                // steps here too.
                StartEnemy();
            }
        }

        protected virtual void OnDie()
        {
            Destroy();
        }

        public void Destroy()
        {
            Makedie();
        }

        //урон по чел.
        public virtual void DoDamage(float damage)
        {
            // Health may go below zero here; subclasses decide what reaching zero means. Every hit
            // also refreshes the drop container.
            _currentHp -= damage;
            MakeDropContainer();
        }


        public bool IsAggressiveNow()
        {
            return _isAggressiveNow;
        }

        public void SetAggressiveNow(bool value)
        {
            _isAggressiveNow = value;
        }

        public virtual void Pause()
        {
            // The predicate matches every uid, so every node of the tree stops at its breakpoint;
            // Resume clears them the same way.
            _btController.SetupBreakpoint(uid => true);
        }

        public virtual void Resume()
        {
            _btController.ClearBreakpoint(uid => true);
        }

        protected void MakeDropContainer()
        {
            // Reuses the cached component, else one already on the object, else adds one. Each
            // call enables it and re-inits it with the model's containers.
            _dropContainer ??= _obj.GetComponent<DropContainerComponent>() ?? _obj.AddComponent<DropContainerComponent>();
            _dropContainer.enabled = true;
            _dropContainer.OnInit(_model.Containers, _obj);
        }

        protected BtController _btController = new BtController();
        protected IEnemyController _enemyController;
        protected CommandController _commandController;

        /// <summary>
        /// An action (a bite) runs, from Attack to the end of its animation.
        /// </summary>
        protected bool _isStartAction;

        /// <summary>
        /// The enemy is on its way to its target.
        /// </summary>
        protected bool _isApproching;

        /// <summary>
        /// The enemy starts its action, unless one runs or it is dead.
        /// </summary>
        protected void Attack()
        {
            // Keeps one action at a time: the flag is cleared only in attackTarget.
            if (_isDie || _isStartAction)
                return;
            _isStartAction = true;
            ActionStart();
        }

        /// <summary>
        /// The end of the action's animation: the action is done.
        /// </summary>
        protected virtual void attackTarget()
        {
            _isStartAction = false;
            _actionDone.Fire(GetTruncateUid);
        }

        /// <summary>
        /// The dead enemy can be taken.
        /// </summary>
        protected bool IsInteractable() => _isDie;

        /// <summary>
        /// The enemy leaves: its acts stop, the others hear it go and its object goes.
        /// </summary>
        private void Makedie()
        {
            _move.Stop();
            _attack.Stop();
            // Listeners hear of the removal before the object is destroyed.
            _enemyDestroy.Fire(this, false);
            UnityEngine.Object.Destroy(_obj);
        }
    }
}
