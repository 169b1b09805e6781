/*
 * Extends IActivityOld with IsUse, a float-returning Press, and Release and NotActual, which
 * return nothing.
 */
using Il2CppDummyDll;

namespace Survival {
	// Namespace: Survival
	[Token(Token = "0x20005BA")]
	public interface IActivityLerp : IActivityOld
	{
		// Methods
		[Token(Token = "0x60021B2")]
		bool IsUse();

		[Token(Token = "0x60021B3")]
		float Press();

		[Token(Token = "0x60021B4")]
		void Release();

		[Token(Token = "0x60021B5")]
		void NotActual();

	}
}
