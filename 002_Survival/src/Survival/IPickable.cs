using System.Collections.Generic;
using System.Linq;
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

		/// <summary>
		/// How many things the pickable gives, all entries together.
		/// </summary>
		int Count => GetEntries()?.Sum(entry => entry.Count) ?? 0;

		bool IsEmpty() => Count == 0;

		/// <summary>
		/// Whether it may be put on the scene now.
		/// </summary>
		bool CanToSpawn() => !IsEmpty();

		/// <summary>
		/// Whether it lies tilted.
		/// </summary>
		bool IsInclination => false;

	}
}
