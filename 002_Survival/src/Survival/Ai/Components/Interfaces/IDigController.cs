/*
 * Contract with two calls, DigIn and DigOut, that take no arguments and return nothing.
 */
using Il2CppDummyDll;

namespace Survival.Ai.Components.Interfaces {
	// Namespace: Survival.Ai.Components.Interfaces
	[Token(Token = "0x2000794")]
	public partial interface IDigController
	{
		// Methods
		[Token(Token = "0x6002B33")]
		void DigIn();

		[Token(Token = "0x6002B34")]
		void DigOut();

	}
}
