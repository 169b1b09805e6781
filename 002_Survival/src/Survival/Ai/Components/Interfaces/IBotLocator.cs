using Il2CppDummyDll;

namespace Survival.Ai.Components.Interfaces {
	// Namespace: Survival.Ai.Components.Interfaces
	[Token(Token = "0x200078E")]
	public interface IBotLocator
	{
		// Methods
		[Token(Token = "0x6002B2C")]
		void SetBotAsActive(bool active);
	}
}
