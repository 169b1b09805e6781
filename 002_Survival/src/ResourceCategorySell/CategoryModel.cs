/*
 * Serializable record giving a category id a whole-number range from Min to Max.
 */
using System;
using Il2CppDummyDll;

namespace ResourceCategorySell {
	// Namespace: ResourceCategorySell
	[Serializable]
	[Token(Token = "0x2000112")]
	public class CategoryModel
	{
		// Fields
		[Token(Token = "0x40004C6")]
		[FieldOffset(Offset = "0x10")]
		public string CategoryId; // 0x10

		/// <summary>
		/// Min and Max are plain ints with no bounds check here, so their order comes only from the
		/// data.
		/// </summary>
		[Token(Token = "0x40004C7")]
		[FieldOffset(Offset = "0x18")]
		public int Min; // 0x18

		[Token(Token = "0x40004C8")]
		[FieldOffset(Offset = "0x1C")]
		public int Max; // 0x1C
	}
}
