using System.Collections.Generic;
using System.Linq;
using Things.Models;

namespace Survival.Controllers
{
	/// <summary>
	/// A group of items to add to the player's containers: Items[i] comes Quantity[i] times.
	/// </summary>
	public partial class ItemsForAdd
	{
		public List<Item> Items = new List<Item>();
		public List<int> Quantity = new List<int>();

		public ItemsForAdd()
		{
		}

		public ItemsForAdd(List<Item> items)
		{
			Items = items;
			foreach (var item in items)
				Quantity.Add(1);
		}

		/// <summary>
		/// Each item with its quantity.
		/// </summary>
		public List<ItemForAdd> Value => Items.Select((item, i) => new ItemForAdd(item.Uid, Quantity[i])).ToList();

		/// <summary>
		/// A count of one thing.
		/// </summary>
		public ItemsForAdd(string uid, int count)
		{
			var item = ThingsFactory.CreateItem(uid);
			if (item == null)
				return;
			item.Amount = count;
			Items.Add(item);
			Quantity.Add(count);
		}

		/// <summary>
		/// The kits the group adds, and what runs as they are added.
		/// </summary>
		public List<ItemsForAdd> Kits;
		public System.Action DelegateAddItems;

		/// <summary>
		/// The things with their counts (a purchase's), a pack of one thing, or things drawn from a list.
		/// </summary>
		public ItemsForAdd(IEnumerable<ItemForAdd> things)
		{
			foreach (var thing in things)
				Add(thing);
		}

		public ItemsForAdd(ItemForAdd thing) : this(new[] { thing })
		{
		}

		public ItemsForAdd(List<Survival.Models.ItemEntry> entries) : this(entries.Select(e => new ItemForAdd(e.Uid, e.Min)))
		{
		}

		public ItemsForAdd(ItemsForAdd other)
		{
			Items.AddRange(other.Items);
			Quantity.AddRange(other.Quantity);
		}

		private void Add(ItemForAdd thing)
		{
			var item = ThingsFactory.CreateItem(thing.Uid);
			if (item == null)
				return;
			item.Amount = thing.Count;
			Items.Add(item);
			Quantity.Add(thing.Count);
		}

		/// <summary>
		/// The goods the group was bought as, the seconds its mail keeps it (or waits), and the store's order id.
		/// </summary>
		public Acme.Market.Goods Goods;
		public int Date;
		public string Id;

		public void SetDate(int seconds) => Date = seconds;

		public void SetId(string id) => Id = id;
	}
}
