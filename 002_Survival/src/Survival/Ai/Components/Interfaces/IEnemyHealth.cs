using Il2CppDummyDll;

namespace Survival.Ai.Components.Interfaces {
	// Namespace: Survival.Ai.Components.Interfaces
	[Token(Token = "0x2000799")]
	public interface IEnemyHealth
	{
		// Properties
		[Token(Token = "0x17000331")]
		float Health { [Token(Token = "0x6002B3D")] get; [Token(Token = "0x6002B3E")] set; }

	}
}
