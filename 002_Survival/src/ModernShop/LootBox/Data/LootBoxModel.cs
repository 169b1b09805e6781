using System;
using System.Collections.Generic;

namespace ModernShop.LootBox.Data;

[Serializable]
public class LootBoxModel
{
	/// <summary>
	/// One possible item in a box; Unity serializes it by field name, so renames lose saved data.
	/// </summary>
	[Serializable]
	public struct LootBoxItemEntry
	{
		public string Name;

		public int Count;

		public int Chance;

		public string Icon; 

		public bool IsAvailable;

		/// <summary>
		/// Same as default: Name and Icon null, Count and Chance 0, IsAvailable false.
		/// </summary>
		public static LootBoxItemEntry Empty
		{
			get
            {
				return default(LootBoxItemEntry);
			}
		}

		/// <summary>
		/// The entry as a thing to give: its count of the named thing.
		/// </summary>
		public Survival.Controllers.ItemForAdd ToItemForAdd() => new Survival.Controllers.ItemForAdd(Name, Count);

		public string ItemId => Name;

		public string Item => Name;

		public int ItemCount => Count;

		/// <summary>
		/// How many it gives now.
		/// </summary>
		public Quantity ItemQuantity => new Quantity { Current = Count };

		public struct Quantity
		{
			public int Current;
		}
	}

	public string Uid;

	public int WithoutRepeat;

	/// <summary>
	/// Serialized list; a box asset with nothing assigned can hold an empty list.
	/// </summary>
	public List<LootBoxItemEntry> Items;

	public LootBoxModel Clone()
    {
		return new LootBoxModel { Uid = Uid, WithoutRepeat = WithoutRepeat, Items = new List<LootBoxItemEntry>(Items) };
	}

	/// <summary>
	/// The thing that opens the box, and how many of it.
	/// </summary>
	public string RequiredItemToOpen;

	public int AmountForOpen;

	/// <summary>
	/// The items the box can give (every entry; the reward named is the box's own).
	/// </summary>
	public List<LootBoxItemEntry> LongGetPossibleItems(string reward) => Items;
}
