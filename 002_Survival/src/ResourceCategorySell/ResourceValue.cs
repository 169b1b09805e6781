/*
 * Serializable pair of a resource uid and a whole-number value for it.
 */
using System;
using Il2CppDummyDll;

namespace ResourceCategorySell {
	// Namespace: ResourceCategorySell
	[Serializable]
	[Token(Token = "0x2000113")]
	public class ResourceValue
	{
		// Fields
		[Token(Token = "0x40004C9")]
		[FieldOffset(Offset = "0x10")]
		public string Uid; // 0x10

		/// <summary>
		/// An int, so fractional amounts are not kept.
		/// </summary>
		[Token(Token = "0x40004CA")]
		[FieldOffset(Offset = "0x18")]
		public int Value; // 0x18
	}
}
