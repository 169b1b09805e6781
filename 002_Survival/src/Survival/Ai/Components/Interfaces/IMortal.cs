using UnityEngine;

namespace Survival.Ai.Components.Interfaces
{
	public interface IMortal : IDamage, IDestroy, IEnemyModel, IEnemyHealth
	{
		void Initialize(IMortalAnimation animator);

		/// <summary>
		/// Returns current health relative to MaxHP. The implementation decides the scale (0..1 or
		/// 0..100).
		/// </summary>
		float GetHealthInPercentFromMax();
	}

}
