using System.Collections.Generic;
using DefaultNamespace.AdvancedShop.AdvanceShopPanel.AdditionalPrefabs;
using Survival.Controllers;

namespace DefaultNamespace.AdvancedShop.AdvanceShopPanel
{
	/// <summary>
	/// Fills a shop cell's item slots: one item a slot, the slots left over hidden.
	/// </summary>
	public static class UICellHelper
	{
		public static void SetSlots(List<UISimpleCell> slots, List<ItemForAdd> items)
		{
			ShowSlots(slots, items.Count);
			for (var i = 0; i < items.Count && i < slots.Count; i++)
				slots[i].Set(items[i]);
		}

		public static void ShowSlots(List<UISimpleCell> slots, int count)
		{
			for (var i = 0; i < slots.Count; i++)
				slots[i].gameObject.SetActive(i < count);
		}
	}

	/// <summary>
	/// A cell's slots, shown a number at a time.
	/// </summary>
	public class UICellSlots
	{
		public readonly List<UISimpleCell> Slots;

		public UICellSlots(List<UISimpleCell> slots)
		{
			Slots = slots;
		}

		public void ShowSlots(int count) => UICellHelper.ShowSlots(Slots, count);
	}
}
