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

		/// <summary>
		/// Damage returns true once the creature is dead; onDie runs on the hit that kills it.
		/// </summary>
		bool DoDamage(float damage, System.Action onDie);

		bool IsDeath { get; }

		bool IsLife => !IsDeath;

		bool IsAlive() => IsLife;
	}

}
