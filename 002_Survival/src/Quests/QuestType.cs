/*
 * Pairs a Quest.Type with a string Parameter; QuestEntry keeps a list of these, so one quest can
 * carry several.
 */
using System;
using Il2CppDummyDll;

namespace Quests {
	// Namespace: Quests
	[Serializable]
	[Token(Token = "0x20000B0")]
	public class QuestType
	{
		// Fields
		[Token(Token = "0x400033D")]
		[FieldOffset(Offset = "0x10")]
		public Quest.Type Type; // 0x10

		[Token(Token = "0x400033E")]
		[FieldOffset(Offset = "0x18")]
		public string Parameter; // 0x18
	}
}
