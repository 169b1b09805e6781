/*
 * A monster controller built from a root object. It takes that object's behaviour, attacker and
 * mortal components, and creates its own animator manager. It hands the animator manager and
 * mortal to the behaviour. Damage goes through the mortal, and death runs the die callback before
 * raising OnDeath.
 */
using CleverCrow.Fluid.BTs.Tasks;
using Pathfinding;
using Survival.Ai.Components;
using Survival.Ai.Components.Behaviour;
using Survival.Ai.Components.Interfaces;
using Survival.Ai.Enemy.Interfaces;
using Survival.Ai.Enemy.Models;
using Survival.Signals;
using System;
using UnityEngine;
using Zenject;

namespace Survival.Ai.Monster
{
  public class MonsterBrainTree : IEnemyController, IPause, IDamage, IDestroy, IAlive
  {
    public bool Pause { get; set; }
    public bool Alive { get; private set; }

    private readonly GameObject _root;
    private readonly EnemyModel _model;
    private readonly MonsterAnimatorManager _animatorManager;
    private readonly NewMonsterBehaviour _behaviour;
    private readonly IAttacker _attacker;
    private readonly IMortal _mortal;
    private readonly Action _onMonsterDie;

    public bool Damage(float damage)
    {
      if (Alive != true)
        return false;

      // A false answer from the mortal means death and runs Destroy; a monster already dead takes
      // no damage.
      Alive = _mortal.Damage(damage);
      if (Alive == false)
        Destroy();

      return Alive;
    }

    public void Destroy()
    {
      if (Pause)
        Pause = false;

      Alive = false;
      // The die callback given at construction runs before OnDeath subscribers.
      _onMonsterDie?.Invoke();
      OnDeath?.Invoke();
    }

    /// <summary>
    /// The brain of the monster whose root this is: its behaviour runs on its animator and mortal.
    /// </summary>
    public MonsterBrainTree(GameObject root, EnemyModel model, Action onMonsterDie)
    {
      _root = root;
      _model = model;
      _onMonsterDie = onMonsterDie;
      _animatorManager = new MonsterAnimatorManager();
      // The root must carry this component, because Init is called on it below.
      _behaviour = root.GetComponent<NewMonsterBehaviour>();
      _attacker = root.GetComponent<IAttacker>();
      _mortal = root.GetComponent<IMortal>();
      // Set before Init so that damage is accepted from the start.
      Alive = true;
      _behaviour.Init(_animatorManager, _mortal);
    }

    public event Action OnDeath;

    public void SetSpeed(float speed)
    {
    }
  }
}
