/*
 * Registers a callback for targets detected within a radius; UnListen stops it.
 */
using System;

namespace Survival.Ai.Components.Interfaces
{
	public interface IEnemyTargetDetector
	{
		void Listen(Action<Targets.TargetRealisations.IEnemyTarget> onDetect, float detectRadius = 6f);

		void UnListen();
	}

}
