/*
 * Holds one serializable quest condition: a key with an icon, three flags, and a target number
 * paired with a chosen ValueKeyEnum kind.
 */
using System;
using Il2CppDummyDll;
using Quests.Enums;

namespace Quests {
	// Namespace: Quests
	[Serializable]
	[Token(Token = "0x20000A7")]
	public class QuestConditionEntry
	{
		// Fields
		[Token(Token = "0x4000309")]
		[FieldOffset(Offset = "0x10")]
		public string Key; // 0x10

		[Token(Token = "0x400030A")]
		[FieldOffset(Offset = "0x18")]
		public string KeyIcon; // 0x18

		[Token(Token = "0x400030B")]
		[FieldOffset(Offset = "0x20")]
		public bool IsBaseStep; // 0x20

		[Token(Token = "0x400030C")]
		[FieldOffset(Offset = "0x21")]
		public bool InInventory; // 0x21

		[Token(Token = "0x400030D")]
		[FieldOffset(Offset = "0x22")]
		public bool Visible; // 0x22

		/// <summary>
		/// Picks the ValueKeyEnum kind that goes with Value; a field left unset holds Total, the
		/// zero member.
		/// </summary>
		[Token(Token = "0x400030E")]
		[FieldOffset(Offset = "0x24")]
		public ValueKeyEnum ValueKey; // 0x24

		/// <summary>
		/// A double, so both fractions and counts beyond the int range fit.
		/// </summary>
		[Token(Token = "0x400030F")]
		[FieldOffset(Offset = "0x28")]
		public double Value; // 0x28

	}
}
