/*
 * Contract for two argument-less calls, one playing an attack sound and one a locate sound.
 */
using Il2CppDummyDll;

namespace Survival.Ai.Components.Interfaces {
	// Namespace: Survival.Ai.Components.Interfaces
	[Token(Token = "0x200079B")]
	public interface IEnemySounds
	{
		// Methods
		[Token(Token = "0x6002B41")]
		void PlayAttack();

		[Token(Token = "0x6002B42")]
		void PlayLocate();
	}
}
