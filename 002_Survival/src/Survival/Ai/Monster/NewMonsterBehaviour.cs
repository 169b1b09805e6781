/*
 * Drives a monster that is ticked through a behaviour tree every frame while it is alive and no
 * pause source is active. Init must run before the first Update, because Update reads _mortal and
 * the tree tasks use the components, settings speed and position queue that Init sets up. The task
 * methods share goal state: MoveToPlayer or GetDigOutPosition choose _targetPoint and _pointWalk,
 * Move then advances toward that goal a step per tick, and the dig tasks poll the animator,
 * answering Failure until an animation ends. Event handlers from pause, flying, anxiety and
 * characteristic changes only flip flags or tree variables that the tasks and Update read.
 */
using System;
using System.Collections.Generic;
using CleverCrow.Fluid.BTs.Trees;
using CleverCrow.Fluid.BTs.Tasks;
using Survival.Helpers;
using Survival.Signals;
using Survival.Ai.Components.Interfaces;
using Survival.Ai.Components;
using Survival.Ai.Targets;
using Survival.Ai.Targets.TargetRealisations;
using UnityEngine;
using Zenject;
using Acme.Gui.Signals;
using DefaultNamespace;
using DefaultNamespace.Noise;
using Random = UnityEngine.Random;

namespace Survival.Ai.Monster
{
    public class NewMonsterBehaviour : MonoBehaviour
    {
        [SerializeField] private MonsterSettings _settings;
        /// <summary>
        /// Supplies terrain projection, the point behind the player and the restricted-area test;
        /// Vector3.zero from it means no position was found.
        /// </summary>
        [Inject] private PlaceForMonster _placeForMonster;
        /// <summary>
        /// Cached top target; while it is set, CheckTarget does not look again, and GetMoveSettings
        /// refreshes it after each step.
        /// </summary>
        private IEnemyTarget _currentTarget;
        /// <summary>
        /// The goal the monster walks or digs toward; the distance and facing checks use it, while
        /// the restricted-area check uses _pointWalk.
        /// </summary>
        private Vector3 _targetPoint;
        [Inject] private CharacteristicChanged _characteristicChanged;
        
        private IAttacker _attacker;
        private IMortal _mortal;
        private MonsterAnimatorManager _animator;
        
        [Inject] private MonsterManager _monsterManager;
        [Inject] private IEnemyTargetsManager _targetsManager;
        [Inject] private readonly AnxietyMax _anxietyMax;
        [Inject] private GeyserGenerator _geyserGenerator;
        [Inject] private FlyManager _flyManager;
        [Inject] private PauseSettings _pauseSettings;
        [Inject] private MonsterUnderground _monsterUnderground;
        
        private CharacterController _characterController;
        private MonsterSounds _sounds;
        private Vector3 _directionToTarget;
        /// <summary>
        /// Moving point that GetMotion advances along _directionWalk and that the goal tasks reset;
        /// underground it snaps to _targetPoint on arrival.
        /// </summary>
        private Vector3 _pointWalk;
        private Vector3 _directionWalk;

        [SerializeField] private float _distanceToTarget;
        
        private Vector3 _motion;

        private bool _isUnderGround;

        [SerializeField] private BehaviorTree _tree;

        /// <summary>
        /// Set once by the pregnancy characteristic; it triples walk speed and keeps MoveToPlayer
        /// from projecting its goal onto the sand.
        /// </summary>
        private bool _unsummonMonster;
        
        private bool _timeToSearch;
        /// <summary>
        /// Counts down only while _searching is true.
        /// </summary>
        private float _waitTime;
        private bool _searching;
        private bool _firstAppear;
        private float _speed;
        
        private bool _isFly;
        private bool _isPause;
        private bool _isPauseSettings;
        
        /// <summary>
        /// Recent positions sampled every 0.3 seconds, capped at CountStuckTries entries by
        /// AddPositionToLast.
        /// </summary>
        private Queue<Vector3> _lastPositions;
        
        /// <summary>
        /// Time.time after which the next position sample may be taken.
        /// </summary>
        private float _nextTimeSetPosition;

        private Vector3 _unDigPoint;

        #region UnityEvents

        private void Update()
        {
            // A dead or paused monster neither ticks its tree nor counts down its search time.
            if (_mortal.IsDeath || IsOnPause()) return;
            
            _tree.Tick();
            
            if (_searching) 
            {
                _waitTime -= Time.deltaTime;
            }
        }

        /// <summary>
        /// Must be called once before Update runs; it wires components and subscribes handlers that
        /// OnDestroy later removes, except the characteristic lambda.
        /// </summary>
        public void Init(MonsterAnimatorManager animator, IMortal mortal)
        {
            _characterController = gameObject.GetComponent<CharacterController>();
            _sounds = gameObject.GetComponentInChildren<MonsterSounds>();

            _animator = animator;
            _animator.Init(_settings, gameObject);
            _mortal = mortal;
            // Walk speed is the base; MoveMonster raises it to three times this once unsummoning
            // starts.
            _speed = _settings.SpeedWalk;
            _lastPositions = new Queue<Vector3>();
            
            _attacker = gameObject.GetComponent<Attacker>();
            _attacker.Init(_settings.Damage);
            
            var character = new UnderNoiseCharacter();
            _monsterUnderground.AddUnderNoise(character);
            // A fresh UnderNoiseCharacter is passed first to AddUnderNoise and then to
            // OnAddUnderNoise.
            _monsterUnderground.OnAddUnderNoise(character);

            _pauseSettings.OnPause += OnPauseSettings;
            _anxietyMax.OnAnxietyMax += OnAnxietyMax;
            _flyManager.OnLanding += OnLanding;
            _flyManager.OnFlyUp += OnFlyUp;
            // Reacts only to changes of MonsterPregnancy; when it is spawn-enabled and unsummoning
            // has not started, the flag is set once and mirrored into the tree variable.
            _characteristicChanged.OnCharacteristicChanged += c =>
            {
                if (c is not CharacteristicsClosingMonster.MonsterPregnancy) return;
                var state = _characteristicChanged.CharacteristicsClosing.CharacteristicsClosingMonster.MonsterPregnancy;
                
                if (!state.EnSpawn || _unsummonMonster) return;
                
                _unsummonMonster = true;
                _tree.SetBoolVariable("UnsummonMonster", _unsummonMonster);
            };
        }

        private bool IsOnPause()
        {
            // Any source of pause is enough; the pause event and the fly up/landing events each
            // keep their own flag.
            return _pauseSettings.IsPause || _isPauseSettings || _isPause;
        }

        private void OnPauseSettings(bool pause)
        {
            _isPauseSettings = pause;
        }
        
        /// <summary>
        /// Landing clears the pause that flying up set.
        /// </summary>
        private void OnLanding()
        {
            _isPause = false;
        }
        
        private void OnFlyUp()
        {
            _isPause = true;
        }

        #endregion

        #region Tasks

        /// <summary>
        /// Picks the point MaxDistanceToTarget past the top target, on the line from the monster
        /// through it, and drops it onto the terrain. For example, with the monster at (0,0,0), the
        /// target at (10,0,0) and a max distance of 5, the point is (15,0,0) projected down. A
        /// terrain miss returns zero and the task fails.
        /// </summary>
        private TaskStatus GetDigOutPosition()
        {
            var enemyTarget = _targetsManager.GetMorePriority();
            if (enemyTarget == null) return TaskStatus.Failure;
            
            Vector3 directionEnemy = (enemyTarget.Position - transform.position).normalized;
            Vector3 monsterPosOnSand = _placeForMonster.GetPositionOnSand(enemyTarget.Position + directionEnemy * _settings.MaxDistanceToTarget);
            if (monsterPosOnSand == Vector3.zero) return TaskStatus.Failure;
            
            _pointWalk = monsterPosOnSand;

            _animator.DigPlayAnimation();

           // Marks the monster as underground, so that GetMotion sinks and steers it horizontally
           // until it is within 0.3 of the goal.
           _isUnderGround = true;
            _targetPoint = _pointWalk;
            Debug.Log($"target Action {_targetPoint}");
            return TaskStatus.Success;
        }

        /// <summary>
        /// Uses the same point as GetDigOutPosition and raises the geyser 0.1 above the surface.
        /// </summary>
        private TaskStatus SpawnGeyser()
        {
            var enemyTarget = _targetsManager.GetMorePriority();
            if (enemyTarget == null) return TaskStatus.Failure;
            
            Vector3 directionEnemy = (enemyTarget.Position - transform.position).normalized;
            Vector3 monsterPosOnSand = _placeForMonster.GetPositionOnSand(enemyTarget.Position + directionEnemy * _settings.MaxDistanceToTarget);
            if (monsterPosOnSand == Vector3.zero) return TaskStatus.Failure;
            
            _pointWalk = monsterPosOnSand;
            _geyserGenerator.SpawnGeyser(_pointWalk + new Vector3(0, 0.1f, 0));

            return TaskStatus.Success;
        }

        private bool  CheckMove()
        {
            if (BlockMoving()) return false;
            
            return true;
        }
        
        /// <summary>
        /// Any single rule blocks movement. The distance rules keep the monster between
        /// MinDistanceToTarget and MaxDistanceToTarget from _targetPoint, and a target that is
        /// attacking also blocks it.
        /// </summary>
        private bool BlockMoving()
        {
            if (BlockRestrictedArea()) return true;
            if (BlockMinDistance()) return true;
            if (BlockMaxDistance()) return true;
            if (BlockOther()) return true;
            return false;
        }

        private bool BlockRestrictedArea() => _placeForMonster.RestrictedArea(_pointWalk, 1f);
        private bool BlockMaxDistance() => Vector3.Distance(transform.position,_targetPoint) > _settings.MaxDistanceToTarget;
        private bool BlockMinDistance() => Vector3.Distance(transform.position,_targetPoint) < _settings.MinDistanceToTarget;
        private bool BlockOther() => _currentTarget != null && _currentTarget.IsEnemyAttacking ;

        /// <summary>
        /// Each successful call moves one frame's step, so the tree must keep ticking it to cover
        /// distance; the walk sound is timed to the length of its clip.
        /// </summary>
        private TaskStatus Move()
        {
            if (BlockMoving()) return TaskStatus.Failure;

            GetMoveSettings();
            
            _animator.WalkPlayAnimation();
            _sounds.OnPlaySound(MonsterSoundCategory.Walk);
            _sounds.MonsterSoundTime(_sounds.soundMonsterWalk.length);
            
            return TaskStatus.Success;
        }

        /// <summary>
        /// Moves first and then re-reads the top target, so _distanceToTarget is measured from the
        /// new position and _currentTarget may become null.
        /// </summary>
        private void GetMoveSettings()
        { 
            MoveMonster();
            
            _currentTarget = _targetsManager.GetMorePriority();
            if (_currentTarget != null)
            {
                _distanceToTarget = (_currentTarget.Position - transform.position).magnitude;
            }
        }

        private void MoveMonster()
        {
            // In flight the step follows the direction from _pointWalk to _targetPoint at
            // SpeedFly, independent of _speed.
            if (_isFly)
            {
                var direction = (_targetPoint - _pointWalk).normalized * _settings.SpeedFly;
                transform.position += direction * Time.deltaTime;
            }
            else
            {
                if(_unsummonMonster) _speed = _settings.SpeedWalk * 3;

                GetMotion();
            }
            
            // The look point uses the monster's own height, so only its yaw turns.
            transform.LookAt(new Vector3(_targetPoint.x,transform.position.y,_targetPoint.z) );
        }

        private void GetMotion()
        {
            var eqDist = Vector3.Distance(transform.position, _targetPoint);
            // Step length per frame; for example, a speed of 2 and a deltaTime of 0.02 give 0.04
            // units.
            var eqMove = Time.deltaTime * _speed;

            // _pointWalk moves with the direction from the previous frame before the underground
            // branch recomputes that direction.
            _pointWalk += _directionWalk * eqMove;
            
            if (_isUnderGround)
            {
                var flatOffset = new Vector3(_targetPoint.x - transform.position.x, 0, _targetPoint.z - transform.position.z);
                _directionWalk = flatOffset.normalized;
                // Underground, the monster also drops eqMove on y each frame while it moves
                // horizontally by eqMove.
                _motion = new Vector3(_directionWalk.x, -1, _directionWalk.z) * eqMove;
                // Within 0.3 units horizontally the monster is snapped onto the goal and surfaces,
                // skipping this frame's motion and the position sample.
                if (flatOffset.magnitude < 0.3f)
                {
                    _pointWalk = _targetPoint;
                    transform.position = _pointWalk;
                    _isUnderGround = false;
                    return;
                }
            }
            else
            {
                _motion = _directionWalk * eqMove;
            }

            transform.position += _motion;
            
            // Positions are sampled at most every 0.3 seconds, not every frame.
            if (Time.time > _nextTimeSetPosition)
            {
                _nextTimeSetPosition = Time.time + 0.3f;
                AddPositionToLast();
            }
        }

        private TaskStatus Jump() => TaskStatus.Success;
        private TaskStatus Attack() => TaskStatus.Success;

        /// <summary>
        /// With a cached target this returns true at once. Otherwise it roars when any target
        /// exists, or sets KillMonster when none does, and then resolves a target through
        /// GetTarget; a null result clears PlayerIsClosest and fails.
        /// </summary>
        private bool CheckTarget()
        {
            if (_currentTarget != null) return true;
            
            var enemyTarget = _targetsManager.GetMorePriority();
            if (enemyTarget != null)
            {
                _sounds.OnPlaySound( MonsterSoundCategory.Roar);
            }
            else
            {
                _tree.SetBoolVariable("KillMonster", true);
            }
            _currentTarget = GetTarget();
            if (_currentTarget==null)
            {
                _tree.SetVariable("PlayerIsClosest", false);
                return false;
            }
            
            _directionToTarget = GetTarget().Position - transform.position;
            return true;
        }

        /// <summary>
        /// A new provider over the targets manager is built on each call, and its GetIteration
        /// result is returned unchanged.
        /// </summary>
        private IEnemyTarget GetTarget()
        {
            var targetMethod = new SimpleMonsterAiServiceProvider(_targetsManager);

            var methodIteration = targetMethod.GetIteration();
            
            Debug.Log($"iter {methodIteration}");
            
            return methodIteration;
        }

        /// <summary>
        /// Insertion sort by distance from the monster, nearest first, which keeps equal distances
        /// in their order. For example, distances [5,2,8] become [2,5,8] after one swap at i=1. A
        /// null list is left alone.
        /// </summary>
        private void SortTargetsByDistance(ref List<IEnemyTarget> list)
        {
            if (list == null) return;

            for (var i = 1; i < list.Count; i++)
            {
                var swaps = i;
                while (swaps >= 1 && (transform.position - list[swaps-1].Position).magnitude > (transform.position - list[swaps].Position).magnitude)
                {
                    (list[swaps], list[swaps-1]) = (list[swaps-1], list[swaps]);
                    swaps--;
                }
            }
        }

        /// <summary>
        /// Clears both search flags, so the countdown in Update stops.
        /// </summary>
        private TaskStatus WaitPlayer(float time)
        {
            _searching = false;
            _timeToSearch = false;

            _animator.StayPlayAnimation();
            _sounds.OnPlaySound(MonsterSoundCategory.Walk);
            _sounds.MonsterSoundTime(2);
            return TaskStatus.Success;
        }

        /// <summary>
        /// Polled by the tree: until the idle-and-dig animation ends it asks for the dig animation
        /// again and fails; then it stops digging and succeeds.
        /// </summary>
        private TaskStatus DigIn()
        {
            if (_animator.HasFinishedIdleAndDig())
            {
                _animator.StopDig();
                return TaskStatus.Success;
            }
            
            _animator.DigPlayAnimation();
            
            return TaskStatus.Failure;
        }

        private TaskStatus MoveToPlayer()
        {
            // The check runs against the previous _pointWalk and _targetPoint, before the new goal
            // is chosen below.
            var canMove = CheckMove();

            Debug.Log($"Can move? {canMove}");
            
            if (!canMove) return TaskStatus.Failure;
           
            _firstAppear = true;
            
            var position = transform.position;
            
            _animator.WalkPlayAnimation();
            _sounds.OnPlaySound(MonsterSoundCategory.Walk);
            _sounds.MonsterSoundTime(2);

            // The goal is 1.1 times the minimum radius past the player, on the line from the
            // monster, at the monster's height.
            var inst = _placeForMonster.GetBehindPlayer(position);

            // While unsummoning, the raw point is kept; otherwise it is dropped onto the terrain,
            // and a miss gives Vector3.zero as the goal.
            _pointWalk = _unsummonMonster ? inst : _placeForMonster.GetPositionOnSand(inst);

            _directionWalk = (_pointWalk - position).normalized;
            
            _targetPoint = _pointWalk;
            
            return TaskStatus.Success;
        }

        /// <summary>
        /// HasFinishedDig has three results: null fails without starting anything, true stops
        /// digging and succeeds, and false asks for the dig-out animation and fails so the tree
        /// polls again.
        /// </summary>
        private TaskStatus DigOut()
        {
            var hasFinished = _animator.HasFinishedDig();

            Debug.Log(hasFinished);
            
            if (hasFinished == null)
            {
                return TaskStatus.Failure;
            }

            if (hasFinished == true)
            {
                _animator.StopDig();
                return TaskStatus.Success;
            }

            _animator.DigOut();
            return  TaskStatus.Failure;
        }

        /// <summary>
        /// The object is destroyed only after the idle-and-dig animation has ended; until then the
        /// task fails.
        /// </summary>
        private TaskStatus RemoveSelf()
        {
           if ( _animator.HasFinishedIdleAndDig())
           {
               Destroy(gameObject);
               return TaskStatus.Success;
           }
           
           return TaskStatus.Failure;
        }

        private void StopMonter()
        {
            _sounds.OnPlaySound(MonsterSoundCategory.Walk);
            _sounds.MonsterSoundTime(2f);
        }
        
        #endregion

        /// <summary>
        /// Only the tree variable is set, whatever the argument; the _unsummonMonster field used by
        /// movement stays as it is.
        /// </summary>
        private void OnAnxietyMax(bool obj)
        {
            _tree.SetVariable("UnsummonMonster", true);
        }
        
        /// <summary>
        /// Removes the four handlers that Init subscribed.
        /// </summary>
        public void OnDestroy()
        {
            _pauseSettings.OnPause -= OnPauseSettings;
            _anxietyMax.OnAnxietyMax -= OnAnxietyMax;
            _flyManager.OnLanding -= OnLanding;
            _flyManager.OnFlyUp -= OnFlyUp; 
        }

        /// <summary>
        /// Keeps the last positions, as many as the tries that tell the monster is stuck.
        /// </summary>
        private void AddPositionToLast()
        {
            _lastPositions.Enqueue(transform.position);
            // For example, with CountStuckTries 3 and a sample every 0.3 seconds, the queue spans
            // about 0.9 seconds; with 0 it stays empty.
            while (_lastPositions.Count > _settings.CountStuckTries)
                _lastPositions.Dequeue();
        }
    }
}
