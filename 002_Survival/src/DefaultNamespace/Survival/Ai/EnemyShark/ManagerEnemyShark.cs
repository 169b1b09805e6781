/*
 * Runs the shark that attacks the player on the raft. Initialiaze takes the move, attack and view
 * components from the object, sets the player as target, registers the shark event and builds a
 * behaviour tree whose wait node is gated by IsStopAttackRaft, then fires the first Attack at
 * once. Each bite plays START_BITE and, when it ends, damages the player and fires the action-done
 * signal, which the base handler and OnActionPoint both hear; OnActionPoint schedules the next
 * attack after a delay. When the shark's own health reaches zero it plays its death, becomes
 * pickable, blocks player movement and later restores raft health.
 */
using System.Linq;
using Adrvertise;
using Acme.Gui.Signals;
using Acme.Utils;
using DefaultNamespace.Survival.Ai.Enemy;
using LoadLevelManager.Signals;
using Other;
using Statistics;
using Statistics.Signals;
using Survival.Ai.Enemy.Interfaces;
using Survival.Ai.Enemy.Models;
using Survival.GlobalMap.Data;
using Survival.Signals;
using Zenject;
using Installers;
using Observer.Interfaces;
using UnityEngine;
using System;

namespace DefaultNamespace.Survival.Ai.EnemyShark
{
    public class ManagerEnemyShark : BaseEnemyManager
    {
        /// <summary>
        /// Random.Range with ints excludes the upper bound, so GetRandomAttackTime gives 240 to
        /// 419.
        /// </summary>
        private const int MIN_DELAY_NEXT_ATTACK = 240;
        private const int MAX_DELAY_NEXT_ATTACK = 420;
        private const int DELAY_ATTACK_IF_PLAYER_FOOL = 180;

        [Inject] private StatisticEvent _statisticEvent;
        [Inject] private StatisticsInc _statisticsInc;
        [Inject] private StatisticsManager _statistics;
        [Inject] private global::Survival.Controllers.PlayerManager _playerManager;
        [Inject] global::Survival.Ai.EnemySpawingManager _enemySpawingManager;
        [Inject] AnalyticsRaft _analyticsRaft;
        [Inject] GameTimer _gameTimer;
        [Inject] EndGameTimer _endGameTimer;
        [Inject] SharkAttacked _sharkAttacked;
        [Inject] Observer.ObserverManager _observerManager;
        [Inject] MusicPlayer _musicPlayer;
        [Inject] UnloadLevel _unloadLevel;

        /// <summary>
        /// Delay passed to RaftHealth.InvokeAtTime before RestoreHP runs after the death animation.
        /// </summary>
        private const float TIME_TO_RESTORE_HEALTH = 5;
        private float _fixedHP;//задается моделью перед стартом игры

        private bool _newPlayer;//признак нового игрока
        private int _timerNextAttack;//время которое сам сеит запускает, отдельно от сиквенса

        private GameObject _target;


        /// <summary>
        /// Set by this class's Pause and Resume, which, unlike the base versions, leave the
        /// behaviour tree running and only make IsStopAttackRaft false.
        /// </summary>
        private bool _isPause;
        private bool _needAttack;
        private bool _isEnemyStarted;
        private IObserverLite<PositionType> _playerPosition;

        private int _timerNextMusic;
       //<<<<<<<<<<<<<<<<<<<<<методы>>>>>>>>>>>>>>>>>>>>>>>>>>>>>

        //урон в корабль
        public override void DoDamage(float damage)
        {
            base.DoDamage(damage);

            // Example: 3 health and 1 damage leave 2 and play END_BITE; 1 health and 1 damage
            // leave 0 and play SHARK_DIE.
            if (_currentHp <= 0)
                _attack.StartAnimation(((int) StructureSharkInteractionView.Animator.SHARK_DIE));
            else
                _attack.StartAnimation(((int) StructureSharkInteractionView.Animator.END_BITE));

            // _isDie makes the death path run once, however many hits land after zero.
            if (_currentHp <= 0)
                if (_isDie == false)
                    OnDie();


            // Fired on every hit, lethal or not.
            _sharkAttacked.Invoke();
        }

        //начало действия на корабле
        public override void ActionStart()
        {
            // attackTarget is the end callback, so the bite lands only when the attack component
            // runs EndAnimation.
            _attack.StartAnimation(((int) StructureSharkInteractionView.Animator.START_BITE),
                                   attackTarget);
        }


        /// <summary>
        /// The bite lands: its target (the player) takes the model's damage; then the action is done.
        /// </summary>
        protected override void attackTarget()
        {
            // With no target, or no AbstractEnemyTarget on it, no damage is dealt, but the action
            // still ends below.
            _target?.GetComponent<global::Survival.Ai.Targets.TargetRealisations.AbstractEnemyTarget>()?.DoDamage(_model.Damage, _model.EnemyName);
            base.attackTarget();
        }

        //старт таймера атаки
        void StartTimerNextAttack(int delayForNextAttack)
        {
            // The delay is stored even when no attack is scheduled.
            _timerNextAttack = delayForNextAttack;

            // Schedules only when no action runs and no steps are queued. The observer keys the
            // delay by this manager, which is what IsStopAttackRaft checks.
            if (_isStartAction == false && _sequence.Count < 1)
            {
                _observerManager.GlobalObserver.InvokeAtSeconds(_timerNextAttack, this, Attack);
            }
        }

        //проверка на то что сейчас нет нападения
        bool IsStopAttackRaft()
        {
            // True only when the shark is idle at its position: no pending delay, no action, no
            // queued steps, not approaching, not paused and alive. The wait node in GenerateLogic
            // uses it as its condition.
            if (_observerManager.GlobalObserver.IsDelayActive(this) == false && _isStartAction == false
                && _sequence.Count < 1 && _isApproching == false && _move.GetPositionState() == PositionType.POSITION
                && _isPause == false && _isDie == false)
                return true;
            else
                return false;
        }

        //закончилась сессия
        void OnEndGameTimer(int id)
        {
            if (id == 0)
            {
                // A session end with id 0 refills raft health.
                RestoreHP(true);
            }
        }

        //последняя музыка перед приходом акулы
        void LastMusic()
        {
        }

        //<<<<<<<<<<методы реализующие инвертфейс>>>>>>>>>>>>

        public override void Pause()
        {
            _isPause = true;
        }

        public override void Resume()
        {
            _isPause = false;
        }


        //от начала работы со слушателями, до момента генерации логики.
        public override void StartEnemy()
        {
            // On the first start, max and current health come from the model before
            // base.StartEnemy enables the behaviour tree.
            bool firstStart = _isEnemyStarted == false;
            _isEnemyStarted = true;
            if (firstStart)
            {
                _fixedHP = _model.Hp;
                _currentHp = _fixedHP;
            }
            base.StartEnemy();

            // Subscriptions happen on the first start only. The base OnActionDone calls StartEnemy
            // after every completed action, and repeats would subscribe again.
            if (firstStart)
                _actionDone.Listen(OnActionPoint);


            // Health is published on every start, so the display refreshes after each completed
            // action.
            _observerManager.RaftHealth.Invoke(_currentHp, _fixedHP);
            _musicPlayer.SetActiveMusicType(false);
            if (firstStart)
                _endGameTimer.EndSessionTimer.Listen(OnEndGameTimer);
        }

        private void OnActionPoint(string newPoint)
        {
            // Schedules the next attack: a delay of 1 when the value equals PositionType.POSITION,
            // otherwise a random delay from GetRandomAttackTime.
            if (newPoint.Equals(PositionType.POSITION))
                StartTimerNextAttack(1);
            else
                StartTimerNextAttack(GetRandomAttackTime());
        }

        //информация о том что новый игрок
        bool CheckNewPlayer()
        {
            // A player with no recorded restarts counts as new.
            if (_statisticsInc.NumberRestart == 0)
                return true;
            else
                return false;
        }
        
        void MakePickable()
        {
            var interaction = _obj.GetComponent<Interaction.Components.Interactable>();
            // The listener destroys the shark only once it is dead; interacting before that does
            // nothing.
            interaction.OnInteractionEvent.AddListener(()=>
            {
                if (IsInteractable())
                    Destroy();
            });
        }

        protected override void OnDie()
        {
            // Set first, so Attack and DoDamage stop treating the shark as alive.
            _isDie = true;
            _actionDone.Unlisten(OnActionPoint);
            _statisticEvent.Invoke(_statistics.Shark(), 1);
            _move.Stop();
            Action sharkDie = StartRestoreHP;
            // Retriggers SHARK_DIE, this time with StartRestoreHP as its end callback.
            _attack.StartAnimation(((int) StructureSharkInteractionView.Animator.SHARK_DIE), sharkDie);
            MakeDropContainer();
        }

        void StartRestoreHP()
        {
            MakePickable();
            
            // Player movement is blocked while two flank moves are queued. The non-empty _sequence
            // also keeps IsStopAttackRaft false and stops StartTimerNextAttack from scheduling.
            _playerManager.BlockPlayerMovement = true;
            var step = new Step(PositionState.MoveToRearFlank);
            step.SetBaseObject(_obj);
            _sequence.Add(step);
            step = new Step(PositionState.MoveToFrontFlank);
            step.SetBaseObject(_obj);
            _sequence.Add(step);

            _attack.StartAnimation(((int) StructureSharkInteractionView.Animator.RESTORE));
            // RestoreHP runs after TIME_TO_RESTORE_HEALTH; its flag argument is not read.
            _observerManager.RaftHealth.InvokeAtTime(TIME_TO_RESTORE_HEALTH, RestoreHP);
        }

        void RestoreHP(bool endRestore)
        {
            // Refills current health to the value fixed on the first start and publishes both.
            _currentHp = _fixedHP;
            _observerManager.RaftHealth.Invoke(_currentHp, _fixedHP);
        }

        //уничтожен плот
        void RaftDestroy(GameObject target)
        {
            // Clears the action flag and halts the attack component and the tree before dealing 1
            // damage through DoDamage, which plays an animation and may run OnDie.
            _isStartAction = false;
            _attack.Stop();
            _playerManager.BlockPlayerMovement = true;
            _playerManager.UnSubscribePause();
            _btController.Disable();


            DoDamage(1);
        }

        //генерация нового времни для следующей атаки
        int GetRandomAttackTime()
        {
            return UnityEngine.Random.Range(MIN_DELAY_NEXT_ATTACK, MAX_DELAY_NEXT_ATTACK);
        }

        //событие которое слушает загружаемый вернулась ли акула, какое нападение и т.д.
        string SharkEvent()
        {
            string sharkEvent;

            if (_newPlayer == true)
                sharkEvent = EventShark.SECOND_ATTACK;
            else
                sharkEvent = EventShark.FIRST_ATTACK;

            return sharkEvent;
        }

        //<<<<<<<<<инициализация управляемой сущности>>>>>>>>>>

        //при добавлении на карту
        public override void Initialiaze(GameObject obj, EnemyModel model)
        {
            // _move and _attack are set before base.Initialiaze, which subscribes to _move's
            // events.
            _move = obj.GetComponent<global::Survival.Ai.EnemyShark.SharkMove>();
            // The move component is prepared with the model's sequence for the POSITION state.
            _move.Prepare(model.GetSequence((int) PositionType.POSITION));
            _attack = obj.GetComponent<UniversalAttack>() as IEnemyAttack;
            _damageable = obj.GetComponent<StructureSharkInteractionView>();
            base.Initialiaze(obj, model);

            _attack.SetUid("sharkOnRaft");

            // _target stays null when there is no player manager or no player.
            _target = _playerManager?.Player?.gameObject;
            // SharkEvent runs before _newPlayer is set below, so it reads the flag as it is at
            // this moment: false on a new manager, which gives FIRST_ATTACK.
            _enemySpawingManager.RegisterEvent(SharkEvent());
            _newPlayer = CheckNewPlayer();
            _unloadLevel.Listen(OnUnloadLevel);
            GenerateLogic();
        }

        //удаление со сцены
        void OnUnloadLevel()
        {
            // Drops only this subscription; the other signal listeners stay.
            _unloadLevel.Unlisten(OnUnloadLevel);
        }

        //генерация логики
        void GenerateLogic()
        {
            // Node order: the wait node, gated by IsStopAttackRaft, then the closing attack.
            var waitForAttack = new WaitForAttack(_btController, _enemyController);
            waitForAttack.SetCondition(IsStopAttackRaft);
            _btController.AddNode(waitForAttack);

            var closingAttack = new ClosingAttack(_btController, _enemyController, _attack);
            closingAttack.Init();
            _btController.AddNode(closingAttack);


            // The first attack starts at once, without waiting for any timer.
            Attack();
        }
    }
}
