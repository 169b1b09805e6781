using Il2CppDummyDll;

namespace Survival.Ai.Components.Interfaces {
	// Namespace: Survival.Ai.Components.Interfaces
	[Token(Token = "0x200078C")]
	public interface IAttackAnimation
	{
		// Methods
		[Token(Token = "0x6002B28")]
		void Attack();

	}
}
