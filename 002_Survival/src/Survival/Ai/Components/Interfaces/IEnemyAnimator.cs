/*
 * Contract with four argument-less calls that show the get-up, hit, death and attack states.
 */
using Il2CppDummyDll;

namespace Survival.Ai.Components.Interfaces {
	// Namespace: Survival.Ai.Components.Interfaces
	[Token(Token = "0x2000796")]
	public interface IEnemyAnimator
	{
		// Methods
		[Token(Token = "0x6002B36")]
		void ShowGetUp();

		[Token(Token = "0x6002B37")]
		void ShowHit();

		[Token(Token = "0x6002B38")]
		void ShowDeath();

		[Token(Token = "0x6002B39")]
		void ShowAttack();

	}
}
