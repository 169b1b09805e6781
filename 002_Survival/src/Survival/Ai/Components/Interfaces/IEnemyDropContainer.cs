using Il2CppDummyDll;

namespace Survival.Ai.Components.Interfaces {
	// Namespace: Survival.Ai.Components.Interfaces
	[Token(Token = "0x2000798")]
	public interface IEnemyDropContainer
	{
		// Methods
		[Token(Token = "0x6002B3C")]
		void Create(string containerUid);
	}
}
