using Il2CppDummyDll;
using Survival.Ai.Enemy.Models;
using Survival.Ai.Targets.TargetRealisations;

namespace Survival.Ai.Components.Interfaces {
	// Namespace: Survival.Ai.Components.Interfaces
	[Token(Token = "0x200078D")]
	public interface IAttacker : IPause, IEnable
	{
		// Methods
		[Token(Token = "0x6002B29")]
		void Initialize(IAlive alive, IAttackAnimation animation, EnemyModel model, float reaction, bool onIsland);

		/// <summary>
		/// The attacker also implements IPause and IEnable. Initialize receives the alive check,
		/// the animation and the model, plus a reaction value and an onIsland flag.
		/// </summary>
		[Token(Token = "0x6002B2A")]
		void CoolDownRefresh();

		[Token(Token = "0x6002B2B")]
		void SetTarget(IEnemyTarget target);


		/// <summary>
		/// Switches the attacker (a component) on or off.
		/// </summary>
		bool Active { set { if (this is UnityEngine.Behaviour behaviour) behaviour.enabled = value; } }

		/// <summary>
		/// Sets the damage of each hit.
		/// </summary>
		void Init(float damage);

		/// <summary>
		/// Attacks the target it has.
		/// </summary>
		void Attack();
	}
}
