using Survival.Ai.Targets.TargetRealisations;
using UnityEngine;

namespace Survival.Ai.Targets
{
	public partial interface IEnemyTargetsManager
	{
		/// <summary>
		/// The first target, in priority order, within radius of the position; null when none is.
		/// </summary>
		IEnemyTarget GetTargetInArea(Vector3 position, float radius);
	}
}
