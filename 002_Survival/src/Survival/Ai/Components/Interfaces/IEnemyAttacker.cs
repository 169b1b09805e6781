using Il2CppDummyDll;
using Survival.Ai.Enemy.Models;
using Survival.Ai.Targets.TargetRealisations;

namespace Survival.Ai.Components.Interfaces {
	// Namespace: Survival.Ai.Components.Interfaces
	[Token(Token = "0x2000797")]
	public interface IEnemyAttacker
	{
		// Methods
		[Token(Token = "0x6002B3A")]
		bool NeedAttack(IEnemyTarget target, EnemyModel i);

		/// <summary>
		/// NeedAttack and Attack take the same target and model, so a caller can check first and
		/// then attack with identical inputs.
		/// </summary>
		[Token(Token = "0x6002B3B")]
		void Attack(IEnemyTarget target, EnemyModel i);

		/// <summary>
		/// Raised when an attack reaches its target.
		/// </summary>
		event System.Action OnReachTargetEvent;

		/// <summary>
		/// Whether the target is within the attacker's reach.
		/// </summary>
		bool ReachTarget(IEnemyTarget target);
	}
}
