using Il2CppDummyDll;

namespace Survival.Ai.Components.Interfaces {
	// Namespace: Survival.Ai.Components.Interfaces
	[Token(Token = "0x200078B")]
	public partial interface IAlive
	{
		// Properties
		[Token(Token = "0x17000330")]
		bool Alive { [Token(Token = "0x6002B27")] get; }

	}
}
