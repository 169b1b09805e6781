/*
 * A monster controller that forwards movement, location, digging and attack targeting to its
 * movers, walker, locator and attacker. It tracks life through Alive: damage goes through the
 * mortal component, and death plays the die animation and raises OnDeath.
 */
using System;
using Pathfinding;
using Survival.Ai.Components;
using Survival.Ai.Components.Behaviour;
using Survival.Ai.Components.Interfaces;
using Survival.Ai.Enemy.Interfaces;
using Survival.Ai.Targets.TargetRealisations;
using UnityEngine;

namespace Survival.Ai.Monster
{
  public class MonsterBrain : IEnemyController, IPause, IDamage, IDestroy, IMoveController, ILocatorController, IAlive, INavigatorController, IDigController
  {
    public bool Alive { get; private set; }
    public bool Pause { set => _pause = value; }
    public bool InMove { set => _inMove = value; }
    public bool Locate { get => _locate; set => _locate = value; }
    /// <summary>
    /// Sets where the random walker ends up.
    /// </summary>
    public Vector3 Point { set => _walker.EndPosition = value; }

    private readonly GameObject _gameObject;
    private readonly MonsterAnimatorManager _animator;
    private readonly IMortal _mortal;
    private readonly MoversComposite _moversComposite;
    private readonly WalkerRandom _walker;
    private readonly ILocator _locator;
    private readonly IAttacker _attacker;

    /// <summary>
    /// Step in the animation cycle driven by CheckMoveActity.
    /// </summary>
    private int _stateAnimator = 2;
    private bool _pause;
    private bool _inMove;
    private bool _locate;

    public bool Damage(float damage)
    {
      // A dead monster takes no damage and reports false. Otherwise the mortal's answer becomes
      // Alive, and false starts the death sequence.
      if (Alive != true)
        return false;

      Alive = _mortal.Damage(damage);
      if (Alive == false)
        Destroy();

      return Alive;
    }

    public void Destroy()
    {
      if (_pause)
        _pause = false;
      // Called directly, this runs again even when the monster is already dead and raises OnDeath
      // once more.
      Alive = false;
      _animator.State(MonsterState.Die);
      OnDeath?.Invoke();
    }

    public void DigIn()
    {
      _locator.Dig(true);
    }

    public void DigOut()
    {
      _locator.Dig(false);
    }

    public void CheckMoveActity()
    {
      // The cycle runs 2 → 0 (Idle), 0 → 1 (Idle), then 1 → 2 (Move). From the start state 2,
      // calls give Idle, Idle, Move and repeat, so Move comes on every third call.
      if (_stateAnimator == 0)
      {
        _animator.State(MonsterState.Idle);
        _stateAnimator = 1;
      }
      else if (_stateAnimator == 1)
      {
        _animator.State(MonsterState.Move);
        _stateAnimator = 2;

      }
      else
      {
        _animator.State(MonsterState.Idle);
        _stateAnimator = 0;
      }
    }

    public void SetSpeed(float speed)
    {
      _moversComposite.Speed = speed;
    }

    public void Climb(bool state, float direction)
    {
    }

    public event Action OnDeath;

    public float MinimumBorder { get; private set; }

    public Vector3 AgentPosition { set => _gameObject.transform.position = value; }

    public IEnemyTarget LocateTarget { set => _attacker.SetTarget(value); }

    /// <summary>
    /// The locator must also be a Component for this cast to succeed.
    /// </summary>
    public Vector3 LocatorPosition { set => ((Component)_locator).transform.position = value; }

    public float SpeedMultiply => 1f;

    public void MovePosition(Vector3 position) => _moversComposite.Point = position;

    public void SetNewTarget(Transform target) => _moversComposite.Point = target.position;

    /// <summary>
    /// Plays the dig, then hands on to onEnd.
    /// </summary>
    public void Dig(Action onEnd)
    {
      _animator.SetDig(true);
      // onEnd runs straight away, not when the dig animation finishes; a null callback is skipped.
      onEnd?.Invoke();
    }
  }
}
