/*
 * Splits selection steps into two serializable lists of InteractableInterface.Select items,
 * support steps and main steps.
 */
using System;
using System.Collections.Generic;
using Il2CppDummyDll;

namespace Quests {
	// Namespace: Quests
	[Serializable]
	[Token(Token = "0x20000AD")]
	public class SelectSteps
	{
		// Fields
		[Token(Token = "0x4000334")]
		[FieldOffset(Offset = "0x10")]
		public List<InteractableInterface.Select> SupportSteps; // 0x10

		[Token(Token = "0x4000335")]
		[FieldOffset(Offset = "0x18")]
		public List<InteractableInterface.Select> MainSteps; // 0x18
	}
}
