using System;

namespace Save.Models {
	// Namespace: Save.Models
	[Serializable]
	[Il2CppDummyDll.Token(Token = "0x200008C")]
	public class TutorialJson
	{
		// Fields
		[Il2CppDummyDll.Token(Token = "0x400027A")]
		[Il2CppDummyDll.FieldOffset(Offset = "0x10")]
		public bool IsTutorialDone; // 0x10
	}
}
