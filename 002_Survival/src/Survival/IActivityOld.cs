/*
 * Contract for an activity with a ThingUse type, an icon string and an int priority, plus Act and
 * a bool-returning Check.
 */
using Il2CppDummyDll;

namespace Survival {
	// Namespace: Survival
	[Token(Token = "0x20005BB")]
	public interface IActivityOld
	{
		// Properties
		[Token(Token = "0x1700024D")]
		Things.Enums.ThingUse Type { [Token(Token = "0x60021B6")] get; }

		[Token(Token = "0x1700024E")]
		string Icon { [Token(Token = "0x60021B7")] get; }

		[Token(Token = "0x1700024F")]
		int Priority { [Token(Token = "0x60021B8")] get; }

		// Methods
		[Token(Token = "0x60021B9")]
		void Act();

		[Token(Token = "0x60021BA")]
		bool Check();

	}
}
