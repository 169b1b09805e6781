using Il2CppDummyDll;

namespace Quests.Signals {
	// Namespace: Quests.Signals
	[Token(Token = "0x20000BF")]
	public class QuestSignals
	{
		// Fields
		[Token(Token = "0x4000383")]
		[FieldOffset(Offset = "0x10")]
		public readonly QuestAwake Awake; // 0x10

		/// <summary>
		/// The fields are readonly, so each signal is set once per instance and never replaced
		/// afterwards.
		/// </summary>
		[Token(Token = "0x4000384")]
		[FieldOffset(Offset = "0x18")]
		public readonly QuestStart Start; // 0x18

		[Token(Token = "0x4000385")]
		[FieldOffset(Offset = "0x20")]
		public readonly QuestFinish Finish; // 0x20

		[Token(Token = "0x4000386")]
		[FieldOffset(Offset = "0x28")]
		public readonly QuestDone Done; // 0x28

		[Token(Token = "0x4000387")]
		[FieldOffset(Offset = "0x30")]
		public readonly QuestChange Change; // 0x30

		/// <summary>
		/// QuestStepStart fires for single steps, while the other signals fire for whole-quest
		/// transitions.
		/// </summary>
		[Token(Token = "0x4000388")]
		[FieldOffset(Offset = "0x38")]
		public readonly QuestStepStart QuestStepStart; // 0x38

		/// <summary>
		/// Puts the quests of these uids back to their start.
		/// </summary>
		public readonly QuestResetStates ResetStates;
	}
}
