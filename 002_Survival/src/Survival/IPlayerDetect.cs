using Il2CppDummyDll;

namespace Survival {
	// Namespace: Survival
	[Token(Token = "0x20005C0")]
	public interface IPlayerDetect
	{
		// Methods
		[Token(Token = "0x60021C1")]
		void PlayerDetect(bool result);
	}
}
