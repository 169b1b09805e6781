/*
 * Names the ways a player can come back, saved in PlayerJson.RespawnType; None, the zero member,
 * is what an unset field holds.
 */
using System;

namespace Save {
	// Namespace: Save
	[Serializable]
	[Il2CppDummyDll.Token(Token = "0x2000088")]
	public enum RespawnType
	{
		[Il2CppDummyDll.Token(Token = "0x400025A")]
		None = 0,
		[Il2CppDummyDll.Token(Token = "0x400025B")]
		NewGame = 1,
		[Il2CppDummyDll.Token(Token = "0x400025C")]
		Free = 2,
		[Il2CppDummyDll.Token(Token = "0x400025D")]
		Video = 3,
		[Il2CppDummyDll.Token(Token = "0x400025E")]
		Watch = 4,
		[Il2CppDummyDll.Token(Token = "0x400025F")]
		OneWay = 5,
	}
}
