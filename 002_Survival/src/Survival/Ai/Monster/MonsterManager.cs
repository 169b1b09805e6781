using System;
using Survival.Ai.Enemy;
using Survival.Ai.Enemy.Interfaces;
using Survival.Ai.Enemy.Models;
using UnityEngine;

namespace Survival.Ai.Monster
{
	/// <summary>
	/// Holds the creature's health, regeneration rate and summon, vanish and death callbacks
	/// between appearances.
	/// </summary>
	public class MonsterManager
	{
		/// <summary>
		/// Static readonly, so it is assigned once in the static constructor and shared by every
		/// instance.
		/// </summary>
		public static readonly string MonsterUID;

		private float _healthPerSecondRegeneration;

		private EnemyModel _monsterModel;

		private float _health;

		private GameObject _root;

		private float _timeRemove;

		private Action _onMonsterSummon;

		private Action _onMonsterUnsummon;

		private Action _onMonsterDie;

		private Action _unlisten;

		private readonly EnemyFabric _enemyFabric;

		private readonly MonsterSummoner _monsterSummoner;

		/// <summary>
		/// Takes the health value to keep for the creature's next appearance.
		/// </summary>
		public void RemoveMonster(float health)
		{
			_health = health;
			_timeRemove = Time.time;
			_root = null;
			_monsterSummoner.Reset();
			_onMonsterUnsummon?.Invoke();
		}

		public void Init(EnemyModel model)
		{
			_monsterModel = model;
			_health = model.MaxHP;
		}

		/// <summary>
		/// The monster appeared with this root: its brain tells the die callback when it dies.
		/// </summary>
		public IEnemyController CreateMonsterController(GameObject root)
		{
			_root = root;
			_onMonsterSummon?.Invoke();
			return new MonsterBrainTree(root, _monsterModel, _onMonsterDie);
		}

		/// <summary>
		/// The health kept at its last removal, regenerated since then up to the model's max.
		/// </summary>
		public float GetHealth()
		{
			return Mathf.Min(_monsterModel.MaxHP, _health + (Time.time - _timeRemove) * _healthPerSecondRegeneration);
		}

		/// <summary>
		/// The three callbacks are kept in fields until Unlisten is called, so call Unlisten before
		/// listening again.
		/// </summary>
		public void Listen(Action OnMonsterSummon, Action OnMonsterUnsummon, Action OnMonsterDie)
		{
			_onMonsterSummon += OnMonsterSummon;
			_onMonsterUnsummon += OnMonsterUnsummon;
			_onMonsterDie += OnMonsterDie;
			_unlisten = () =>
			{
				_onMonsterSummon -= OnMonsterSummon;
				_onMonsterUnsummon -= OnMonsterUnsummon;
				_onMonsterDie -= OnMonsterDie;
			};
		}

		public void Unlisten()
		{
			_unlisten?.Invoke();
			_unlisten = null;
		}

		static MonsterManager()
		{
			MonsterUID = "monster";
		}

		public event Action Summon
		{
			add => _onMonsterSummon += value;
			remove => _onMonsterSummon -= value;
		}

		public event Action MonsterLeave
		{
			add => _onMonsterUnsummon += value;
			remove => _onMonsterUnsummon -= value;
		}

		/// <summary>
		/// The brains of the enemies that aim at the player, kept while they live.
		/// </summary>
		public readonly System.Collections.Generic.List<IEnemyController> Enemies = new System.Collections.Generic.List<IEnemyController>();

		public void AddEnemy(IEnemyController enemy) => Enemies.Add(enemy);

		/// <summary>
		/// The enemies no longer alive stop aiming: they leave the list.
		/// </summary>
		public void RemoveEnemyAim() => Enemies.RemoveAll(enemy => enemy is Survival.Ai.Components.Interfaces.IAlive alive && !alive.Alive);
	}
}
