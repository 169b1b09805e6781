using Il2CppDummyDll;

namespace Survival.Ai.Components.Interfaces {
	// Namespace: Survival.Ai.Components.Interfaces
	[Token(Token = "0x2000791")]
	public interface IDamage
	{
		// Methods
		[Token(Token = "0x6002B30")]
		bool Damage(float damage);
	}
}
