using System;
using System.Collections.Generic;
using System.Linq;
using Survival.Data;

namespace Save.Models
{
	/// <summary>
	/// What the fishing minigame paid the player: one pay a minigame won.
	/// </summary>
	[Serializable]
	public class PlayerSalary
	{
		public int Minigames;

		public void Salary(Coins source)
		{
			if (source == Coins.Minigame)
				Minigames++;
		}
	}

	/// <summary>
	/// The fish the last catches gave, the latest first.
	/// </summary>
	[Serializable]
	public class QuestInfoJson
	{
		public string[] FishRewards = Enumerable.Repeat(string.Empty, 8).ToArray();
	}

	/// <summary>
	/// The fish kept, by tab and uid.
	/// </summary>
	[Serializable]
	public class FishingInventoryJson
	{
		[Serializable]
		public class Entry
		{
			public int Tab;
			public string Uid;
			public int Count;
		}

		public List<Entry> Items = new List<Entry>();

		public void AddItemWithId(int tab, string uid, int count)
		{
			var entry = Items.FirstOrDefault(e => e.Tab == tab && e.Uid == uid);
			if (entry == null)
				Items.Add(entry = new Entry { Tab = tab, Uid = uid });
			entry.Count += count;
		}
	}
}
