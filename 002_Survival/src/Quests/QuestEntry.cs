using System;
using System.Collections.Generic;
using Il2CppDummyDll;
using Quests.Enums;

namespace Quests {
	// Namespace: Quests
	[Serializable]
	[Token(Token = "0x20000A8")]
	public class QuestEntry
	{
		// Fields
		[Token(Token = "0x4000310")]
		[FieldOffset(Offset = "0x10")]
		public string Uid; // 0x10

		/// <summary>
		/// State goes in the order None, Awake, Start, Finished, Done. Code that compares states by
		/// number depends on that order.
		/// </summary>
		[Token(Token = "0x4000311")]
		[FieldOffset(Offset = "0x18")]
		public QuestState State; // 0x18

		/// <summary>
		/// Conditions, QuestTypes and InterObjects are lists on a serializable class. They may be
		/// empty, and readers should not assume they hold entries.
		/// </summary>
		[Token(Token = "0x4000312")]
		[FieldOffset(Offset = "0x20")]
		public List<ConditionEntry> Conditions; // 0x20

		[Token(Token = "0x4000313")]
		[FieldOffset(Offset = "0x28")]
		public List<QuestType> QuestTypes; // 0x28

		[Token(Token = "0x4000314")]
		[FieldOffset(Offset = "0x30")]
		public List<string> InterObjects; // 0x30

		[Token(Token = "0x4000315")]
		[FieldOffset(Offset = "0x38")]
		public bool IsShowed; // 0x38

		/// <summary>
		/// Icon and EventStart are plain strings that refer to an icon and an event by name.
		/// </summary>
		[Token(Token = "0x4000316")]
		[FieldOffset(Offset = "0x40")]
		public string Icon; // 0x40

		[Token(Token = "0x4000317")]
		[FieldOffset(Offset = "0x48")]
		public string EventStart; // 0x48

		/// <summary>
		/// The quest's definition; starting puts the entry in its Start state.
		/// </summary>
		[NonSerialized]
		public Quest Parameters;

		public void Start() => State = QuestState.Start;


		/// <summary>
		/// The prizes the quests panel shows with the quest.
		/// </summary>
		public List<Survival.Windows.Panels.QuestsNewManager.Reward> Rewards = new List<Survival.Windows.Panels.QuestsNewManager.Reward>();
	}
}
