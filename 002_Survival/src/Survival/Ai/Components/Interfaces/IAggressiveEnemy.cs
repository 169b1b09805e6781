using Il2CppDummyDll;

namespace Survival.Ai.Components.Interfaces {
	// Namespace: Survival.Ai.Components.Interfaces
	[Token(Token = "0x200078A")]
	public interface IAggressiveEnemy
	{
		// Methods
		[Token(Token = "0x6002B26")]
		bool IsAggressiveNow();

	}
}
