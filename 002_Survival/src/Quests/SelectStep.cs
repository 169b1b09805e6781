/*
 * Serializable record tying a list of statistic event names to one interactable, which is named by
 * its uid and by its kind.
 */
using System;
using System.Collections.Generic;
using Il2CppDummyDll;

namespace Quests {
	// Namespace: Quests
	[Serializable]
	[Token(Token = "0x20000AE")]
	public class SelectStep
	{
		// Fields
		[Token(Token = "0x4000336")]
		[FieldOffset(Offset = "0x10")]
		public List<string> StatisticEvents; // 0x10

		[Token(Token = "0x4000337")]
		[FieldOffset(Offset = "0x18")]
		public string InteractableUid; // 0x18

		[Token(Token = "0x4000338")]
		[FieldOffset(Offset = "0x20")]
		public InteractableType InteractableType; // 0x20
	}
}
