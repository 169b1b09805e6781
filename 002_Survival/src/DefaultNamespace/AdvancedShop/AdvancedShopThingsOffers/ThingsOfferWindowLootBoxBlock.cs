/*
 * Fills the loot-box offer's six cells and a "+N" counter for the items beyond them. Up to six
 * items go through the shared ordinary fill with the counter hidden. More items fill all six
 * cells, each by its own type, and show how many are left out.
 */
using System.Collections.Generic;
using Acme.Market;
using DefaultNamespace.AdvancedShop.AdvanceShopPanel.AdditionalClasses.Cells;
using DefaultNamespace.AdvancedShop.AdvanceShopPanel.AdditionalPrefabs;
using Survival.Controllers;
using Survival.Models;
using UnityEngine;
using UnityEngine.UI;

namespace DefaultNamespace.AdvancedShop.AdvancedShopThingsOffers
{
	public class ThingsOfferWindowLootBoxBlock : AbstractThingsOfferWindowBlock
	{
		[SerializeField] private Text _additionalItemsCountText;

		public override IAPsType Type => IAPsType.PackDayOff;

		public override void Set(List<ItemForAdd> items)
		{
			const int cellsCount = 6;

			if (items.Count <= cellsCount)
			{
				SetOrdinary(items);
				SetAdditionalItemsCount(0);

				return;
			}

			// Example: nine items fill cells 0 to 5 and show "+3"; a null item leaves its cell as
			// it was.
			SetSlotsWithAdditionalCount(items, cellsCount);
			SetAdditionalItemsCount(items.Count - cellsCount);
		}

		private void SetSlotsWithAdditionalCount(List<ItemForAdd> items, int cellsCount)
		{
			for (int i = 0; i < cellsCount; i++)
			{
				var item = items[i];
				if (item is null) continue;

				// Recipe items are set with the cell passed as a RecipesCell, and other items with
				// a default argument.
				if (item.Type == MarketItemType.Recipe)
				{
					_cells[i].SetWith(new(_cells[i] as RecipesCell), item);
					continue;
				}

				_cells[i].SetWith(new(), item);
			}
		}

		private void SetAdditionalItemsCount(int count)
		{
			if (_additionalItemsCountText == null) return;

			void TurnOffText()
			{
				_additionalItemsCountText.font = HardcodeExtends.Fonts.Main;
				_additionalItemsCountText.gameObject.SetActive(false);
			}

			// Hiding restores the main font, so the backup font is set only while a count is
			// shown.
			if (count <= 0)
			{
				TurnOffText();
				return;
			}

			_additionalItemsCountText.gameObject.SetActive(true);
			_additionalItemsCountText.font = HardcodeExtends.Fonts.Backup;
			_additionalItemsCountText.text = $"+{count}";
		}
	}
}
