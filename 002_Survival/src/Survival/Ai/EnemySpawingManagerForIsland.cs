/*
 * Spawns enemies through the fabric and keeps those it creates, so that pause signals and bulk
 * removal reach them. Initialize must run first, because it creates the list that Spawn,
 * RemoveAllEnemies and the pause handler all use, and then subscribes to pause.
 */
using System.Collections.Generic;
using Acme.Gui.Signals;
using Survival.Ai.Enemy;
using Survival.Ai.Enemy.Interfaces;
using Survival.Ai.Enemy.Models;
using UnityEngine;

namespace Survival.Ai {
	public class EnemySpawingManagerForIsland : Zenject.IInitializable {
		private readonly EnemyFabric _enemyFabric;
		private readonly Pause _pauseInGame;
		private List<IEnemyManager> _enemies;

		private void Listen() { _pauseInGame.Listen(OnPauseInGame); }

		private void OnPauseInGame(bool isPause) {
			foreach (var enemy in _enemies) {
				if (isPause) enemy.Pause();
				else enemy.Resume();
			}
		}

		public IEnemyManager Spawn(EnemyIndex index, Transform transform) {
			var enemy = _enemyFabric.Create(index.Uid, transform.position, transform.eulerAngles);
			// A null from the fabric is not stored, so the pause loop and removal never touch it.
			if (enemy != null) _enemies.Add(enemy);
			return enemy;
		}

		public void CreateCrab(Vector3 pos) { }

		public void RemoveAllEnemies() {
			foreach (var enemy in _enemies) enemy.Destroy();
			_enemies.Clear();
		}

		public void Initialize() {
			_enemies = new List<IEnemyManager>();
			Listen();
		}
	}
}
