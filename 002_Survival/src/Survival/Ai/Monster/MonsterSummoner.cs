/*
 * Summons a monster each time the anxiety signal reports true while no monster is out. Initialize
 * subscribes to the anxiety and level-unload signals, and Dispose removes both. Tick consumes the
 * stored flag and calls SummonMonster, which gets a place and rotation, spawns a geyser at the
 * matching sand point, then creates the monster through the enemy factory. Reset runs on unload
 * and clears the monster and flag.
 */
using System;
using DefaultNamespace;
using DefaultNamespace.Noise;
using LoadLevelManager.Signals;
using Survival.Ai.Enemy;
using Survival.Ai.Enemy.Interfaces;
using Survival.Signals;
using UnityEngine;
using Zenject;

namespace Survival.Ai.Monster
{
	public class MonsterSummoner : IInitializable, ITickable, IDisposable
	{
		private const string BanLevelName = "Wood";

		private readonly CharacteristicChanged _characteristicChanged;

		private readonly PlaceForMonster _placeForMonster;

		private readonly EnemyFabric _enemyFabric;

		private readonly GeyserGenerator _geyserGenerator;

		private readonly UnloadLevel _unloadLevel;

		private readonly AlertsShow _alertsShow;

		private readonly AlertsHide _alertsHide;

		private IEnemyManager _monster;

		private readonly AnxietyMax _anxietyMaxSignal;

		private bool _anxietyMax;

		private Vector3 _position;

		private Vector3 _positionOnSand;

		private Quaternion _rotation;

		private void OnAnxietyMax(bool obj)
		{
			_anxietyMax = obj;
		}

		public void Initialize()
		{
			_anxietyMaxSignal.Listen(OnAnxietyMax);
			_unloadLevel.Listen(Reset);
		}

		/// <summary>
		/// Near the top target: a geyser of sand, then the monster; nothing when no place is found.
		/// </summary>
		public void SummonMonster()
		{
			_position = _placeForMonster.GetPosition(out _rotation);
			// A zero position means no place was found; the flag is already cleared, so that peak
			// is lost.
			if (_position == Vector3.zero)
				return;

			_positionOnSand = _placeForMonster.GetPositionOnSand(_position);
			CreateGeyser();
			CreateMonster();
		}

		private void CreateGeyser()
		{
			_geyserGenerator.SpawnGeyser(_positionOnSand);
		}

		private void CreateMonster()
		{
			_monster = _enemyFabric.Create(MonsterManager.MonsterUID, _position, _rotation.eulerAngles);
		}

		private void Unlisten()
		{
			_anxietyMaxSignal.Unlisten(OnAnxietyMax);
			_unloadLevel.Unlisten(Reset);
		}

		public void Reset()
		{
			// Tick stays idle while this reference is set.
			_monster = null;
			_anxietyMax = false;
		}

		public void Dispose()
		{
			Unlisten();
		}

		/// <summary>
		/// Summons once for each time anxiety peaks while no monster is out.
		/// </summary>
		public void Tick()
		{
			if (!_anxietyMax || _monster != null)
				return;

			// Clearing the flag before the scene check drops a peak in the banned scene instead of
			// retrying it every tick.
			_anxietyMax = false;
			if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == BanLevelName)
				return;

			SummonMonster();
		}
	}
}
