/*
 * Serializable snapshot of one player need, as PlayerJson keeps Hunger, Thirst and Health: an int
 * value, two float timers and an int step.
 */
using System;

namespace Save.Models {
	// Namespace: Save.Models
	[Serializable]
	[Il2CppDummyDll.Token(Token = "0x200008A")]
	public class Status
	{
		// Fields
		[Il2CppDummyDll.Token(Token = "0x4000276")]
		[Il2CppDummyDll.FieldOffset(Offset = "0x10")]
		public int Value; // 0x10

		[Il2CppDummyDll.Token(Token = "0x4000277")]
		[Il2CppDummyDll.FieldOffset(Offset = "0x14")]
		public float AdvTimer; // 0x14

		[Il2CppDummyDll.Token(Token = "0x4000278")]
		[Il2CppDummyDll.FieldOffset(Offset = "0x18")]
		public float Timer; // 0x18

		[Il2CppDummyDll.Token(Token = "0x4000279")]
		[Il2CppDummyDll.FieldOffset(Offset = "0x1C")]
		public int Step; // 0x1C

	}
}
