using System.Collections.Generic;
using Survival.Ai.Targets.TargetRealisations;

namespace Survival.Ai.Targets
{
	public partial interface IEnemyTargetsManager
	{
		IEnemyTarget GetMorePriority();

		List<IEnemyTarget> GetSomeMorePriority();

		List<IEnemyTarget> GetAll();
	}

}
