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
		}

		public void Init(EnemyModel model)
		{
		}

		public IEnemyController CreateMonsterController(GameObject root)
		{
			return null;
		}

		public float GetHealth()
		{
			float result = default(float);
			return result;
		}

		/// <summary>
		/// The three callbacks are kept in fields until Unlisten is called, so call Unlisten before
		/// listening again.
		/// </summary>
		public void Listen(Action OnMonsterSummon, Action OnMonsterUnsummon, Action OnMonsterDie)
		{
		}

		public void Unlisten()
		{
		}

		static MonsterManager()
		{
		}

		/// <summary>
		/// Raised as the monster is summoned and as it leaves (beside the listeners given to Listen).
		/// </summary>
		public event Action Summon { add => _onMonsterSummon += value; remove => _onMonsterSummon -= value; }
		public event Action MonsterLeave { add => _onMonsterUnsummon += value; remove => _onMonsterUnsummon -= value; }
	}
}
