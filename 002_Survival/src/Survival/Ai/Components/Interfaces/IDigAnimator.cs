using Il2CppDummyDll;

namespace Survival.Ai.Components.Interfaces {
	// Namespace: Survival.Ai.Components.Interfaces
	[Token(Token = "0x2000793")]
	public interface IDigAnimator
	{
		// Methods
		[Token(Token = "0x6002B32")]
		void SetDig(bool isDig);
	}
}
