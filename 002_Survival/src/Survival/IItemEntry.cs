/*
 * Read-only contract for one item entry: a uid, an int count and a Special flag; IPickable.Count
 * adds these counts and gives 0 when there are no entries.
 */
using Il2CppDummyDll;

namespace Survival {
	// Namespace: Survival
	[Token(Token = "0x20005BE")]
	public interface IItemEntry
	{
		// Properties
		[Token(Token = "0x17000250")]
		string Uid { [Token(Token = "0x60021BB")] get; }

		[Token(Token = "0x17000251")]
		int Count { [Token(Token = "0x60021BC")] get; }

		[Token(Token = "0x17000252")]
		bool Special { [Token(Token = "0x60021BD")] get; }

	}
}
