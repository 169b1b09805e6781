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
	}
}
