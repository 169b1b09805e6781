using System.Collections.Generic;
using Survival.Ai.Targets.TargetRealisations;

namespace Survival.Ai.Targets
{
	public partial interface IEnemyTargetsManager
	{
		IEnemyTarget GetMorePriority();

		List<IEnemyTarget> GetSomeMorePriority();

		List<IEnemyTarget> GetAll();

		/// <summary>
		/// The player's target; null while the player is dead.
		/// </summary>
		IEnemyTarget ChangePlayToTarget();

		bool PlayerIsDead { get; }
	}

}
