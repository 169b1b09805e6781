using System.Collections.Generic;
using Acme.Market;
using DefaultNamespace.AdvancedShop.AdvanceShopPanel.AdditionalClasses.Cells;
using DefaultNamespace.AdvancedShop.AdvanceShopPanel.AdditionalPrefabs;
using Survival.Controllers;
using Survival.Models;
using UnityEngine;

namespace DefaultNamespace.AdvancedShop.AdvancedShopThingsOffers
{
	/// <summary>
	/// Base for offer blocks that fill six cells from a reward list.
	/// </summary>
	public abstract class AbstractThingsOfferWindowBlock : MonoBehaviour, IThingsOfferWindowBlock
	{
		[SerializeField] protected List<UISimpleCell> _cells;

		/// <summary>
		/// Entry 1 marks a recipe slot; indices past the list's end also get recipe cells.
		/// </summary>
		private readonly List<int> _setForSlots4 = new() { 0, 1, 2, 2 };
		private readonly List<int> _setForSlots3 = new() { 0, 1, 2 };

		public abstract IAPsType Type { get; }
		public abstract void Set(List<ItemForAdd> items);

		protected void SetOrdinary(List<ItemForAdd> items)
		{
			SetUsualSlots(items);
			SetUnusualSlots(items, _setForSlots4);
		}

		/// <summary>
		/// The first three items (as many as the list holds) are filled with no null check.
		/// </summary>
		private void SetUsualSlots(List<ItemForAdd> items)
		{
			for (int i = 0; i < 3 && i < items.Count; i++)
			{
				var item = items[i];
				_cells[i].SetWith(new(), item);
			}
		}

		private void SetUnusualSlots(List<ItemForAdd> items, List<int> set)
		{
			// Slots 3 to 5 skip null items and the slots past the list's end.
			for (int i = 3; i < 6 && i < items.Count; i++)
			{
				var item = items[i];
				if (item is null) continue;

				// With the four-entry set, slots 4 and 5 fall past its end and so always use
				// recipe cells.
				if (set.Count <= i || set[i] == 1)
				{
					_cells[i].SetWith(new(_cells[i] as RecipesCell), item);
					continue;
				}

				_cells[i].SetWith(new(), item);
			}
		}
	}
}
