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
	/// <summary>
	/// Zenject calls Initialize once, Tick every frame and Dispose when the container is torn down.
	/// </summary>
	public class MonsterSummoner : IInitializable, ITickable, IDisposable
	{
		/// <summary>
		/// Summoning at peak anxiety is skipped on the level with this name.
		/// </summary>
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

		/// <summary>
		/// Stores the last value from the anxiety-max signal so that Tick can act on it.
		/// </summary>
		private bool _anxietyMax;

		private Vector3 _position;

		/// <summary>
		/// A separate sand-level point, kept apart from the regular spawn point.
		/// </summary>
		private Vector3 _positionOnSand;

		private Quaternion _rotation;

		private void OnAnxietyMax(bool obj)
		{
		}

		public void Initialize()
		{
		}

		public void SummonMonster()
		{
		}

		private void CreateGeyser()
		{
		}

		private void CreateMonster()
		{
		}

		private void Unlisten()
		{
		}

		/// <summary>
		/// Public so the summoner can be reset without disposing it.
		/// </summary>
		public void Reset()
		{
		}

		public void Dispose()
		{
		}

		public void Tick()
		{
		}
	}
}
