/*
 * Reports whether any enemy that is aggressive right now stands within four units of the movement
 * object, and allows item use only when none does. The fabric's managers are first filtered by
 * aggression, then checked by straight-line distance.
 */
using System.Collections.Generic;
using System.Linq;
using Survival.Ai.Enemy;
using Survival.Ai.Enemy.Interfaces;
using Survival.Views;

namespace Survival.Ai {
	public class CheckAggressiveEnemyNear {
		private readonly EnemyFabric _enemyFabric;
		private readonly Movement _movement;

		private const float DISTANCE_FOR_AGGRESSIVE = 4f;

		public bool IsAggressiveEnemyNear() { return CheckAggressiveEnemy(FindAggressiveEnemies(), DISTANCE_FOR_AGGRESSIVE); }

		private List<IEnemyManager> FindAggressiveEnemies() { return _enemyFabric.GetManagers().Values.Where(e => e.IsAggressiveNow()).ToList(); }

		private bool CheckAggressiveEnemy(List<IEnemyManager> enemies, float minDistance) {
			// The check is inclusive, so an aggressive enemy exactly 4 units away still counts as
			// near.
			return enemies.Any(e => UnityEngine.Vector3.Distance(e.GetObject.transform.position, _movement.transform.position) <= minDistance);
		}

		/// <summary>
		/// Items may be used while no hostile enemy is near.
		/// </summary>
		public bool CanUseItem => !IsAggressiveEnemyNear();
	}
}
