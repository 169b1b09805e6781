/*
 * Answers shop view queries about in-app purchase items. Each getter looks the item up by market
 * uid in the shop history and returns one field, or null or 0 when nothing matches. Item-to-IAP
 * searches scan the IAP database in order and return the first item id match, limited to one given
 * type or to the four bank types. Discounts come from the discount registry, keyed by the goods an
 * IAP grants. Rewards are built from the main item, the optional bonus item and the resolved
 * additional bonuses.
 */
using System.Collections.Generic;
using Acme.Localization.Controllers;
using Acme.Market;
using DefaultNamespace.ModernShop;
using Plugins.Extensions.Acme.Market.Controllers;
using UnityEngine;

namespace DefaultNamespace
{


	public partial class ModernShopHelper
	{
		readonly IAPsDataBase _iaPsData;
		readonly MarketProxy _marketProxy;
		readonly Things.Models.Items _items;
		readonly LocalizationManager _localization;
		public string GetIcon(string marketUid)
		{
			var iap = GetIapItem(marketUid);
			return iap == null ? null : iap.ImagePath;
		}

		public int GetQuantity(string marketUid)
		{
			var iap = GetIapItem(marketUid);
			return iap == null ? 0 : iap.Quantity;
		}

		public IAPItem GetIapItem(string marketUid)
		{
			return _marketProxy.History.Shop.FindByUid(marketUid);
		}

		public string GetCost(string marketUid)
		{
			var iap = GetIapItem(marketUid);
			return iap == null ? null : iap.Price;
		}

		public string GetHeader(string marketUid)
		{
			var iap = GetIapItem(marketUid);
			return iap == null ? null : iap.Header;
		}

		public string GetMainText(string marketUid)
		{
			var iap = GetIapItem(marketUid);
			return iap == null ? null : iap.Description;
		}

		public string FindIAPForItem(string item)
		{
			Debug.Log("Function is obsolete. Use FindIAPForItemAnySlot instead.");
			// Searches the bank types only, and returns null instead of a uid when no bank IAP
			// matches.
			return FindIAPForItemAnySlot(item)?.Uid;
		}

		public IAPItem FindIAPForItemAnySlot(string item, IAPsType type)
		{
			var iaps = _iaPsData.Items;

			foreach (var iap in iaps)
			{
				if (iap.Type != type)
					continue;

				if (item == iap.SItemId)
					return iap;
			}

			return null;
		}

		public IAPItem FindIAPForItemAnySlot(string item)
		{
			var iaps = _iaPsData.Items;

			foreach (var iap in iaps)
			{
				// Any type other than the four bank types is skipped, even if its item id matches.
				if (iap.Type != IAPsType.BankTiny && iap.Type != IAPsType.BankSmall && iap.Type != IAPsType.BankMedium && iap.Type != IAPsType.BankBig)
					continue;

				if (item == iap.SItemId)
					return iap;
			}

			return null;
		}

		public int GetDiscount(IAPItem iap)
		{
			if (iap == null)
				return 0;

			var goods = GetGoodsFromIAPItem(iap);

			if (goods == null)
				return 0;

			var discountItem = _marketProxy.DiscountRegistry.FindItem(goods.Item);

			if (discountItem == null)
				return 0;

			// Each null step above returns 0, which callers read as no discount.
			int discount = _marketProxy.DiscountRegistry.CalcDiscount(discountItem.Activation);
			return discount;
		}

		public int GetDiscount(string iapUid)
		{
			var iap = _marketProxy.History.Shop.FindByUid(iapUid);
			return GetDiscount(iap);
		}

		public string GetOldPrice(IAPItem iap, Goods goods)
		{
			if (iap == null)
				return null;

			var discountVal = GetDiscount(iap);

			// A zero discount means no old price to show, so goods is read only when there is a
			// discount.
			if (discountVal == 0)
				return null;

			string oldPrice = _marketProxy.CalcPriceWithDiscount(goods.Money) + " " + MarketSystem.Instance.GetMarket().Gateway.GetCurrencySign(goods.Money);
			return oldPrice;
		}

		public List<ModernShopView.Thing> GetRewards(string marketUid)
		{
			var list = new List<ModernShopView.Thing>();
			var iap = GetIapItem(marketUid);

			if (iap == null)
				return list;

			// Quantities are multiplied by the count the shop history gives for this IAP: Quantity
			// 5 with a count of 2 shows 10.
			list.Add(new ModernShopView.Thing(iap.SItemId, iap.Quantity * _marketProxy.History.Shop.GetCount(iap)));

			if (iap.BonusItem != null)
				list.Add(new ModernShopView.Thing(iap.BonusItem, iap.BonusQuantity * _marketProxy.History.Shop.GetCount(iap)));

			foreach (var bonus in iap.AdditionalBonusItems)
			{
				if (bonus == null)
					continue;

				var item = ResolveBonusItem(bonus);

				if (item == null)
					continue;

				// Additional bonuses keep their own quantity and are not multiplied by the
				// purchase count.
				list.Add(new ModernShopView.Thing(item.Uid, item.Quantity));
			}

			return list;
		}
	}
}
