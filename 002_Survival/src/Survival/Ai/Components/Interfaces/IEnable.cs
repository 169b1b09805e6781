using Il2CppDummyDll;

namespace Survival.Ai.Components.Interfaces {
	// Namespace: Survival.Ai.Components.Interfaces
	[Token(Token = "0x2000795")]
	public interface IEnable
	{
		// Methods
		[Token(Token = "0x6002B35")]
		void SetEnable(bool enable);
	}
}
