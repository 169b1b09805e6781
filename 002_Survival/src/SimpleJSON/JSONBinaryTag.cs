/*
 * Tags for the kinds of node in a binary JSON form, numbered 1 to 7.
 */
namespace SimpleJSON {
	// Namespace: SimpleJSON
	[Il2CppDummyDll.Token(Token = "0x2000955")]
	public enum JSONBinaryTag
	{
		/// <summary>
		/// Numbering starts at 1, so a default value of 0 matches no member.
		/// </summary>
		[Il2CppDummyDll.Token(Token = "0x4002D8A")]
		Array = 1,
		[Il2CppDummyDll.Token(Token = "0x4002D8B")]
		Class = 2,
		[Il2CppDummyDll.Token(Token = "0x4002D8C")]
		Value = 3,
		[Il2CppDummyDll.Token(Token = "0x4002D8D")]
		IntValue = 4,
		[Il2CppDummyDll.Token(Token = "0x4002D8E")]
		DoubleValue = 5,
		[Il2CppDummyDll.Token(Token = "0x4002D8F")]
		BoolValue = 6,
		[Il2CppDummyDll.Token(Token = "0x4002D90")]
		FloatValue = 7,
	}
}
