using System.Collections.Generic;
using Acme.Gui.Signals;
using Survival.Ai.Enemy;
using Survival.Ai.Enemy.Interfaces;
using Survival.Ai.Enemy.Models;
using UnityEngine;

namespace Survival.Ai {
	/// <summary>
	/// Spawns crabs and other enemies on islands and keeps them in _enemies so RemoveAllEnemies can
	/// clear them together.
	/// </summary>
	public class EnemySpawingManagerForIsland {
		private readonly EnemyFabric _enemyFabric;
		private readonly Pause _pauseInGame;
		private List<IEnemyManager> _enemies;

		private void Listen() { }

		private void OnPauseInGame(bool isPause) { }

		/// <summary>
		/// Spawns the enemy of the given index at the given transform and returns its manager.
		/// </summary>
		public IEnemyManager Spawn(EnemyIndex index, Transform transform) { return null; }

		public void CreateCrab(Vector3 pos) { }

		public void RemoveAllEnemies() { }
	}
}
