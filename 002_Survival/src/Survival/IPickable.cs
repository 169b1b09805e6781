using System.Collections.Generic;
using Il2CppDummyDll;

namespace Survival {
	// Namespace: Survival
	[Token(Token = "0x20005BF")]
	public interface IPickable
	{
		// Properties
		[Token(Token = "0x17000253")]
		string Uid { [Token(Token = "0x60021BE")] get; }

		/// <summary>
		/// Special is reported both on the pickup and on each entry from GetEntries, and the two
		/// may differ.
		/// </summary>
		[Token(Token = "0x17000254")]
		bool Special { [Token(Token = "0x60021BF")] get; }

		// Methods
		[Token(Token = "0x60021C0")]
		IEnumerable<IItemEntry> GetEntries();

	}
}
