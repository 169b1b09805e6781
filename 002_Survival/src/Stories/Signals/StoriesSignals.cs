namespace Stories.Signals {
	// Namespace: Stories.Signals
	[Il2CppDummyDll.Token(Token = "0x200006D")]
	public partial class StoriesSignals
	{
		// Nested Types
		[Il2CppDummyDll.Token(Token = "0x2000A27")]
		public class Story
		{
			// Fields
			[Il2CppDummyDll.Token(Token = "0x4003B69")]
			[Il2CppDummyDll.FieldOffset(Offset = "0x10")]
			public readonly StoryStart Start; // 0x10

		}

	}
}
