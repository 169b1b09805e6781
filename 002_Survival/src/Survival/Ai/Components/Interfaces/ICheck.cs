using Il2CppDummyDll;

namespace Survival.Ai.Components.Interfaces {
	// Namespace: Survival.Ai.Components.Interfaces
	[Token(Token = "0x200078F")]
	public interface ICheck
	{
		// Methods
		[Token(Token = "0x6002B2D")]
		bool Check();
	}
}
