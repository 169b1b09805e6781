using Il2CppDummyDll;

namespace Survival.Ai.Components.Interfaces {
	// Namespace: Survival.Ai.Components.Interfaces
	[Token(Token = "0x2000792")]
	public interface IDestroy
	{
		// Methods
		[Token(Token = "0x6002B31")]
		void Destroy();
	}
}
