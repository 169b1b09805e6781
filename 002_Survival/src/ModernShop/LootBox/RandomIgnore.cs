/*
 * Tracks, per item name, how many more draws that item stays blocked. Add sets a name's count to
 * CountWithoutRepeat, CountDown lowers every positive count by one, and Contains reports a name as
 * blocked while its count is above zero.
 */
using System.Collections.Generic;
using System.Linq;
using ModernShop.LootBox.Data;
using UnityEngine;

namespace ModernShop.LootBox
{
	internal class RandomIgnore
	{
		public int CountWithoutRepeat;
		public Dictionary<string, int> Items;

		public bool Contains(string itemName)
		{
			return Items.ContainsKey(itemName) && Items[itemName] > 0;
		}

		public void Add(string name)
		{
			// Unknown names are ignored, so only names present when the tracker was built can ever
			// be blocked.
			if (Items.ContainsKey(name))
			{
				Items[name] = CountWithoutRepeat;
			}
		}

		public void CountDown()
		{
			foreach (var count in Items.Keys.ToArray())
			{
				if (Items[count] > 0)
					Items[count]--;
			}
		}

		public override string ToString()
		{
			var str = "";

			foreach (var item in Items)
				str += "Key - " + item.Key + " : Value - " + item.Value + " \n";

			return str;
		}
	}
}
