/*
 * Lists the stages a quest can be in, numbered 0 to 4, with None as a field's default.
 */
using Il2CppDummyDll;

namespace Quests.Enums {
	// Namespace: Quests.Enums
	[Token(Token = "0x20000C0")]
	public enum QuestState
	{
		[Token(Token = "0x400038A")]
		None = 0,
		[Token(Token = "0x400038B")]
		Awake = 1,
		[Token(Token = "0x400038C")]
		Start = 2,
		[Token(Token = "0x400038D")]
		Finished = 3,
		[Token(Token = "0x400038E")]
		Done = 4,
	}
}
