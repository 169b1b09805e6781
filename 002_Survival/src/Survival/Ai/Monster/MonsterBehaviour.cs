/*
 * A Unity component that drives a monster through a behaviour tree ticked once per frame. Its
 * private methods return Fluid TaskStatus values: they dig the monster in, wait, dig it out,
 * chase, step toward a target and attack. They share state across ticks. _currentTarget is picked
 * lazily by GetTarget and cleared to force a new pick. _unDigPoint is set by DigIn and read by
 * DigOut and the sand checks. _timeWaitingForPlayer builds up over frames. Init must supply the
 * animator before any task that changes animation state runs.
 */
using System;
using System.Collections.Generic;
using CleverCrow.Fluid.BTs.Tasks;
using CleverCrow.Fluid.BTs.Trees;
using DG.Tweening;
using Survival.Ai.Components;
using Survival.Ai.Components.Interfaces;
using Survival.Ai.Targets;
using Survival.Ai.Targets.TargetRealisations;
using Survival.Models;
using Survival.Signals;
using UnityEngine;
using UnityEngine.AI;
using Zenject;

namespace Survival.Ai.Monster
{
  public class MonsterBehaviour : MonoBehaviour
  {
    /// <summary>
    /// Seconds MoveToPlayer has spent in its current wait; it resets on success or when the target
    /// is dropped.
    /// </summary>
    private float _timeWaitingForPlayer;
    private float _timeForMovingUnderGround;
    [SerializeField] private float _attackDistance;
    [SerializeField] private float _minDistance;
    private float _speed;
    private int _hitMask;
    private static float _heightMonster;
    private IEnemyTarget _currentTarget;
    /// <summary>
    /// Set from the chosen target's IsPlayer in GetTarget, or from the target's ChuniaOnSand once
    /// the player is dead.
    /// </summary>
    public bool PlayerOnSand = false;
    private Vector3 _playerPoint;
    private const string MonsterDown = "MonsterDown.on";
    private IAttacker _attacker;
    private IMortal _mortal;
    private MonsterAnimatorManager _animator;
    [Inject] private PlaceForMonster _placeForMonster;
    [Inject] private CharacteristicChanged _characteristicChanged;
    [Inject] private MonsterManager _monsterManager;
    [Inject] private IEnemyTargetsManager _targetsManager;
    private CharacterController _characterController;
    private Vector3 _directionToTarget;
    [SerializeField] private float _distanceToTarget;
    private Vector3 _motion;
    private bool _isUnderGround;
    [SerializeField] private BehaviorTree _tree;
    private float _waitTime;
    /// <summary>
    /// Surface point chosen by DigIn; DigOut and the sand checks work from it.
    /// </summary>
    private Vector3 _unDigPoint;
    public bool ChuniaOnSand = false;
    /// <summary>
    /// Origin for _castDirection and for the editor gizmos.
    /// </summary>
    [SerializeField] private Vector3 _pointCast;
    private Vector3 _castDirection;

    private void Update()
    {
      _tree.Tick();
    }

    public void Init(MonsterAnimatorManager animator, IMortal mortal)
    {
      _animator = animator;
      _mortal = mortal;
    }

    /// <summary>
    /// Adds frame time on each tick and succeeds once the total reaches time, then resets it. For
    /// example, time 3 at 60 fps gives about 180 Continue ticks and then one Success.
    /// </summary>
    private TaskStatus WaitPlayer(float time)
    {
      _waitTime += Time.deltaTime;
      if (_waitTime >= time)
      {
        _waitTime = 0;
        return TaskStatus.Success;
      }

      return TaskStatus.Continue;
    }

    private TaskStatus RemoveSelf()
    {
      Destroy(gameObject);
      return TaskStatus.Success;
    }

    private TaskStatus DigOut()
    {
      // Only the height is tweened back to _unDigPoint over 2 seconds, and the task succeeds at
      // once while the tween runs. A path destination setter, if present, is re-enabled.
      _animator.State(MonsterState.DigOut);
      transform.DOMoveY(_unDigPoint.y, 2f);
      Pathfinding.AIDestinationSetter setter;
      if (TryGetComponent<Pathfinding.AIDestinationSetter>(out setter))
        setter.enabled = true;
      return TaskStatus.Success;
    }


    private TaskStatus MoveToPlayer()
    {

      if (GetTarget() == null)
        return TaskStatus.Failure;
      _distanceToTarget = Vector3.Distance(transform.position, _currentTarget.transform.position);
      // Reaching _minDistance ends the chase and clears the wait timer so the next chase starts
      // from zero.
      if (_distanceToTarget <= _minDistance)
      {
        _timeWaitingForPlayer = 0;
        return TaskStatus.Success;
      }

      // Uses the monster's own height so it only turns around the vertical axis.
      transform.LookAt(new Vector3(_currentTarget.transform.position.x, transform.position.y,
        _currentTarget.transform.position.z));
      _animator.State(MonsterState.Move);
      _distanceToTarget = Vector3.Distance(transform.position, _currentTarget.transform.position);
      // When the sand check passes, the monster waits at most 4 seconds, or stops at once if
      // PlayerOnSand is false. Otherwise it gives up after 8 seconds and clears the target, so
      // GetTarget picks again.
      if (CheckPointOnSand(_unDigPoint))
      {
        print("CheckPointOnSand success");
        _timeWaitingForPlayer += Time.deltaTime;
        if (_timeWaitingForPlayer >= 4f || !PlayerOnSand)
        {
          _timeWaitingForPlayer = 0;
          return TaskStatus.Success;
        }
        else
        {
          return TaskStatus.Continue;
        }
      }
      else
      {
        _timeWaitingForPlayer += Time.deltaTime;
        if (_timeWaitingForPlayer >= 8f)
        {
          _timeWaitingForPlayer = 0;
          _currentTarget = null;
          return TaskStatus.Failure;
        }
        else
        {
          return TaskStatus.Continue;
        }
      }
    }

    private TaskStatus DigIn()
    {
      var list = _placeForMonster.CheckList;

      // The loop breaks after its first pass, so only the first listed point is used. An empty
      // list leaves _unDigPoint unchanged and starts no tween, yet still returns Success.
      for (int i = 0; i < list.Count; i++)
      {
        _unDigPoint = list[i];
        _animator.State(MonsterState.DigIn);
        transform.DOMoveY(_unDigPoint.y - 10, 2f);
        break;
      }

      return TaskStatus.Success;
    }

    private TaskStatus Move()
    {
      if (GetTarget() == null)
        return TaskStatus.Failure;
      _distanceToTarget = Vector3.Distance(transform.position, _currentTarget.transform.position);
      // Fails inside attack range so that the tree can move on to attacking.
      if (_distanceToTarget < _attackDistance)
      {
        return TaskStatus.Failure;
      }

      transform.LookAt(new Vector3(_currentTarget.transform.position.x, transform.position.y,
        _currentTarget.transform.position.z));

      // Steps a fixed _speed * 0.02 along the facing per tick; speed 5 moves 0.1 units. The result
      // is then snapped to the nearest NavMesh point within 200 units.
      _motion = transform.position + transform.localRotation * Vector3.forward * (_speed * 0.02f);
      NavMesh.SamplePosition(_motion, out var hit, 200, NavMesh.AllAreas);
      _motion = hit.position;
      transform.position = _motion;
      return TaskStatus.Success;
    }

    private TaskStatus CheckPlayerOnSand()
    {
      if (CheckPointOnSand(_unDigPoint, true))
      {
        return TaskStatus.Success;
      }

      return TaskStatus.Failure;
    }

    private IEnemyTarget GetTarget()
    {
      // The player entry is added first and the other targets after it, then all are sorted by
      // ascending distance. Index 0 is therefore the nearest candidate, and the list always holds
      // at least the player entry.
      if (_currentTarget == null)
      {
        var allAvailableTargets = new List<IEnemyTarget>();
        var playerToTarget = _targetsManager.ChangePlayToTarget();
        allAvailableTargets.Add(playerToTarget);
        allAvailableTargets.AddRange(_targetsManager.GetAll());
        SortTargetsByDistance(ref allAvailableTargets);
        _currentTarget = allAvailableTargets[0];
        PlayerOnSand = _currentTarget.IsPlayer;
      }

      return _currentTarget;
    }

    private void SortTargetsByDistance(ref List<IEnemyTarget> list)
    {
      // Orders by distance from this monster. List.Sort is unstable, so targets at equal distance
      // may come in either order.
      list.Sort(delegate(IEnemyTarget x, IEnemyTarget y)
      {
        return UnityEngine.Vector3.Distance(transform.position, x.transform.position)
          .CompareTo(UnityEngine.Vector3.Distance(transform.position, y.transform.position));
      });
    }

    private bool CheckMove()
    {
      if (_isUnderGround == false)
        return false;

      return _isUnderGround;
    }

    /// <summary>
    /// Leaves the underground state, plays the attack and calls the attacker; the computed cast
    /// direction is kept for the gizmos.
    /// </summary>
    private TaskStatus CheckAttack()
    {

      if (GetTarget() == null)
        return TaskStatus.Failure;
      _castDirection = GetTarget().transform.position - _pointCast;
      _distanceToTarget = Vector3.Distance(transform.position, _currentTarget.transform.position);
      _isUnderGround = false;
      _animator.State(MonsterState.Attack);
      _attacker.Attack();
      return TaskStatus.Success;
    }

    /// <summary>
    /// Uses the last stored _distanceToTarget rather than measuring it again, and needs
    /// _currentTarget to be set.
    /// </summary>
    private bool CheckPointOnSand(Vector3 point, bool needLog = false)
    {
      var ray = new Ray(point, Vector3.up);
      int count = 20;

      if (_targetsManager.PlayerIsDead)
      {
        PlayerOnSand = _currentTarget.ChuniaOnSand;
      }

      while (count > 0)
      {
        if (needLog)
        {
          Debug.Log($"on sand {_currentTarget.OnSand}, distance for targetTrue {_distanceToTarget <= 8 + _minDistance}, distance for targetFalse {_distanceToTarget <= 20 + _minDistance}");
        }

        // The reach depends on the target's footing. With _minDistance 2, a target on sand counts
        // within 10 units and one off sand within 22; a match also opens the monster's place.
        if ((_currentTarget.OnSand && _distanceToTarget <= 8 + _minDistance) || (!_currentTarget.OnSand && _distanceToTarget <= 20 + _minDistance))
        {
          if (needLog)
          {
            Debug.Log($"Distance {_distanceToTarget <= 8 + _minDistance}");
          }
          _placeForMonster.CheckForOpening();
          return true;
        }

        // The first time this case is reached, it marks the monster as underground and clears the
        // target so that GetTarget chooses again.
        if (PlayerOnSand)
        {
          if (_isUnderGround == false)
          {
            _isUnderGround = true;
            _currentTarget = null;
          }
          return true;
        }

        count -= 1;
        ray = new Ray(new Vector3(_currentTarget.transform.position.x, point.y ,_currentTarget.transform.position.z) + new Vector3(UnityEngine.Random.Range(-10, 10), 0, UnityEngine.Random.Range(-10, 10)),
          Vector3.up);
      }
      return false;
    }

    private void OnDrawGizmos()
    {
      Vector3 direction;
      // GetTarget may pick a target here as well, so drawing gizmos can set _currentTarget.
      if (GetTarget() == null)
        direction = Vector3.forward;
      else
        direction = GetTarget().transform.position - _pointCast;
      Gizmos.color = Color.red;
      Gizmos.DrawSphere(_pointCast, 0.5f);
      Gizmos.color = Color.yellow;
      // Red marks the cast origin; yellow sits one unit from it toward the target.
      Gizmos.DrawSphere(_pointCast + direction.normalized, 0.5f);
    }
  }
}
