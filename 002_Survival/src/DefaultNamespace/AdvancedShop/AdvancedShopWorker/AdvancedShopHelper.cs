/*
 * Answers catalogue questions about store products for the shop UI, and hands off buying and pack
 * opening. Most lookups fetch the IAPItem by uid from IAPsDataBase and read Rewards[0], so a
 * product's icon, quantity, header and text all come from its first reward. Prices come from
 * MarketProxy, and discounts and old prices come from the stock GetCorrectStock picks. The static
 * HideAll and ShowBeforeWindow share one Hidden list, so windows that HideAll hid come back only
 * through ShowBeforeWindow. Purchases go through AdvancedShopBuyer with the placement "offer".
 */
using System.Collections.Generic;
using Acme.Localization.Controllers;
using Acme.Market;
using Acme.Merchant;
using Plugins.Extensions.Acme.Market.Controllers;
using Survival.Controllers;
using Things.Enums;
using Things.Models;
using UnityEngine;

namespace DefaultNamespace.AdvancedShop.AdvancedShopWorker
{
    public class AdvancedShopHelper
    {
        private readonly IAPsDataBase _iaPsData;
        private readonly MarketProxy _marketProxy;
        private readonly Items _items;
        private readonly LocalizationManager _localization;

        /// <summary>
        /// Builds an icon reference from the first reward. An item gives its own Icon string,
        /// dublons and experience give fixed atlas references, and any other reward type gives the
        /// type's name as text.
        /// </summary>
        public string GetIcon(string marketUid)
        {
            IAPItem iap = _iaPsData.GetMarketUid(marketUid);

            if (iap.Rewards[0].Type == ValuableType.Item)
            {
                Item thing = _items.Get(iap.Rewards[0].Name);
                return thing.Icon;
            }

            if (iap.Rewards[0].Type == ValuableType.Dublons)
            {
                return "DublonSpriteAtlas[DublonSprite]";
            }

            if (iap.Rewards[0].Type == ValuableType.Experience)
            {
                return "ExpSpriteAtlas[ExpSprite]";
            }

            return iap.Rewards[0].Type.ToString();
        }

        /// <summary>
        /// Sprite counterpart of GetIcon. Only an item reward gets a sprite (its SmallIcon); every
        /// other type yields null, so callers must accept a missing sprite.
        /// </summary>
        public Sprite GetIconSprite(string marketUid)
        {
            IAPItem iap = _iaPsData.GetMarketUid(marketUid);

            if (iap.Rewards[0].Type == ValuableType.Item)
            {
                Item thing = _items.Get(iap.Rewards[0].Name);
                return thing.SmallIcon;
            }

            if (iap.Rewards[0].Type == ValuableType.Dublons)
            {
                return null;
            }

            if (iap.Rewards[0].Type == ValuableType.Experience)
            {
                return null;
            }

            return null;
        }

        /// <summary>
        /// Only the first reward's amount counts. For a product whose rewards are 5 and 3, this
        /// returns 5.
        /// </summary>
        public int GetQuantity(string marketUid)
        {
            IAPItem iap = _iaPsData.GetMarketUid(marketUid);
            return iap.Rewards[0].Amount;
        }

        public IAPItem GetIapItem(string marketUid)
        {
            IAPItem iap = _iaPsData.GetMarketUid(marketUid);
            return iap;
        }

        /// <summary>
        /// The price text arrives already formatted from MarketProxy.
        /// </summary>
        public string GetPrice(string marketUid)
        {
            string price = _marketProxy.GetFormattedPrice(marketUid);
            return price;
        }

        /// <summary>
        /// The first reward's name is resolved through Items, and the header key is "Thing.Name_"
        /// plus that item's uid.
        /// </summary>
        public string GetHeader(string marketUid)
        {
            IAPItem iap = _iaPsData.GetMarketUid(marketUid);

            Item item = _items.Get(iap.Rewards[0].Name);

            return _localization["Thing.Name_" + item.Uid];
        }

        /// <summary>
        /// Picks a localization key by the first reward's type. Items use "Thing." plus the reward
        /// name, and dublons and experience use fixed store keys.
        /// </summary>
        public string GetMainText(string marketUid)
        {
            IAPItem iap = _iaPsData.GetMarketUid(marketUid);

            if (iap.Rewards[0].Type == ValuableType.Item)
                return _localization["Thing." + iap.Rewards[0].Name];

            if (iap.Rewards[0].Type == ValuableType.Dublons)
                return _localization["UI.Store.ModernShop.Dublons"];

            if (iap.Rewards[0].Type == ValuableType.Experience)
                return _localization["UI.Store.ModernShop.Experience"];

            // Any other reward type returns this fixed text instead of a localized one.
            return "Что-то не то!";
        }

        /// <summary>
        /// Получить то, что получает Игрок при покупке (Валюту или любой предмет из Things)
        /// </summary>
        /// <param name="marketUid">IAPItem.Uid</param>
        /// <returns>Награды за покупку</returns>
        public List<Valuable> GetRewards(string marketUid)
        {
            IAPItem iap = _iaPsData.GetMarketUid(marketUid);
            return iap.Rewards;
        }

        /// <summary>
        /// Получаем награду одним классом
        /// </summary>
        public ItemsForAdd GetItemRewards(string marketUid)
        {
            // Items and Quantity are filled in step, so index i of both lists describes the same
            // item reward. A backpack reward sets only the flag.
            ItemsForAdd itemsForAdd = new ItemsForAdd();

            List<Valuable> valuables = GetRewards(marketUid);

            foreach (Valuable valuable in valuables)
            {
                if (valuable.Type == ValuableType.Item)
                {
                    itemsForAdd.Items.Add(_items.Get(valuable.Name));
                    itemsForAdd.Quantity.Add(valuable.Amount);
                    continue;
                }

                if (valuable.Type == ValuableType.Backpack)
                {
                    itemsForAdd.IncludeMinersBackpack = true;
                    continue;
                }

                // Rewards other than items and backpacks are left out of the result, and each one
                // logs an error.
                Debug.LogError("AdvancedShopHelper_System : Не реализовано добавление валюты (Опыт или монеты) в ADD_ITEM_GROUP");
            }

            return itemsForAdd;
        }

        /// <summary>
        /// Returns the uid of the first product found that sells the item. When none does, it logs
        /// an error and returns an empty string, so callers should test for empty.
        /// </summary>
        public string FindIAPForItem(string item)
        {
            var iapItem = FindIAPForItemAnySlot(item);
            if (iapItem != null) return iapItem.Uid;

            Debug.LogError($"Не нашли IAP для предмета {item}, какой предмет за рубли вы продаете?");
            return string.Empty;
        }

        /// <summary>
        /// Scans the products of one IAPsType in order and returns the first whose rewards include
        /// the item by name. The item name "dublon" matches any Dublons reward. Returns null when
        /// the type has no products or none match.
        /// </summary>
        public IAPItem FindIAPForItemAnySlot(string item, IAPsType type)
        {
            var results = _iaPsData.Find(type);
            if (results != null && results.Count > 0)
            {
                for (int i = 0; i < results.Count; i++)
                {
                    foreach (var reward in results[i].Rewards)
                    {
                        switch (reward.Type)
                        {
                            case ValuableType.Item when reward.Name == item:
                            case ValuableType.Dublons when item == "dublon":
                                return results[i];
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Searches the types in a fixed priority: Standart, Shop, RewardVideo, Lootbox,
        /// SpecialOffer. An item sold in both a Shop and a Lootbox product resolves to the Shop
        /// one.
        /// </summary>
        public IAPItem FindIAPForItemAnySlot(string item)
        {
            var iapItem = FindIAPForItemAnySlot(item, IAPsType.Standart);
            if (iapItem != null) return iapItem;

            iapItem = FindIAPForItemAnySlot(item, IAPsType.Shop);
            if (iapItem != null) return iapItem;

            iapItem = FindIAPForItemAnySlot(item, IAPsType.RewardVideo);
            if (iapItem != null) return iapItem;

            iapItem = FindIAPForItemAnySlot(item, IAPsType.Lootbox);
            if (iapItem != null) return iapItem;

            iapItem = FindIAPForItemAnySlot(item, IAPsType.SpecialOffer);
            if (iapItem != null) return iapItem;

            return null;
        }

        /// <summary>
        /// Returns 0 when the product has no stocks or GetCorrectStock finds none. Otherwise it
        /// returns that stock's on-screen discount.
        /// </summary>
        public int GetDiscount(IAPItem iap)
        {
            if (iap.Stocks != null)
            {
                Stock stock = iap.Stocks.GetCorrectStock();

                if (stock != null)
                {
                    return stock.DiscountOnScreen;
                }
            }

            return 0;
        }

        public int GetDiscount(string iapUid)
        {
            IAPItem iap = _iaPsData.GetMarketUid(iapUid);
            return GetDiscount(iap);
        }

        /// <summary>
        /// Uses the same stock selection as GetDiscount, and returns null rather than a price when
        /// no stock applies.
        /// </summary>
        public string GetOldPrice(string uid)
        {
            IAPItem iap = _iaPsData.GetMarketUid(uid);

            if (iap.Stocks != null)
            {
                Stock stock = iap.Stocks.GetCorrectStock();

                if (stock != null)
                {
                    return stock.VisibleOldPrice;
                }
            }

            return null;
        }

        /// <summary>
        /// Used by Buy and BuyPurchase.
        /// </summary>
        private readonly AdvancedShopBuyer _buyer;

        /// <summary>
        /// The windows HideAll hid, in the order they were opened, for ShowBeforeWindow to open again.
        /// </summary>
        private static readonly List<Acme.Gui.Abstractions.AbstractWindowManager> Hidden =
            new List<Acme.Gui.Abstractions.AbstractWindowManager>();

        /// <summary>
        /// Buys the product from an offer; its rewards are given when the store answers paid.
        /// </summary>
        public void Buy(string marketUid)
        {
            // The empty callback tells the caller nothing. Rewards are still given by the buyer
            // when the store answers Success.
            _buyer.Buy(marketUid, response => { }, "offer");
        }

        /// <summary>
        /// Buys the product; onSuccess runs when the store answers paid, onFail otherwise.
        /// </summary>
        public void BuyPurchase(IAPItem purchase, System.Action onSuccess, System.Action onFail)
        {
            // A successful response picks onSuccess and any other reported answer picks onFail. A
            // null action is skipped by ?.Invoke.
            _buyer.Buy(purchase.Uid, response => (response.Success ? onSuccess : onFail)?.Invoke(), "offer");
        }

        /// <summary>
        /// Hides every open window, top first, so a pop-up shows alone.
        /// </summary>
        public static void HideAll(Acme.Gui.Controllers.WindowsController windows)
        {
            // Current is read again after every Hide, and the loop stops at null or at a window
            // that is not shown. Each window goes to the front, so hiding A on top and then B
            // beneath leaves Hidden as [B, A].
            for (var window = windows.Current; window != null && window.IsShown; window = windows.Current)
            {
                Hidden.Insert(0, window);
                window.Hide();
            }
        }

        /// <summary>
        /// Opens again the windows HideAll hid.
        /// </summary>
        public static void ShowBeforeWindow(Acme.Gui.Controllers.WindowsController windows)
        {
            // Opens in list order, bottom first, so the window that was on top opens last.
            // Clearing the list afterwards lets the next HideAll start empty.
            foreach (var window in Hidden)
                windows.Open(window);
            Hidden.Clear();
        }

        /// <summary>
        /// True while the shop (the bank window) is open.
        /// </summary>
        public static bool IsOpen(Acme.Gui.Controllers.WindowsController windows) =>
            windows.HasWindow("BankManager");

        private readonly DefaultNamespace.AdvancedShop.AdvanceShopPanel.Data.AdvancedShopData _shopData;

        /// <summary>
        /// Every rubric of the shop, with its cells.
        /// </summary>
        public List<DefaultNamespace.AdvancedShop.AdvanceShopPanel.Data.AdvancedShopRubricValue> all_advanced_content => _shopData.ShopRubrics;

        private readonly global::ModernShop.LootBox.Data.LootBoxes _lootBoxes;
        private readonly global::Survival.Signals.AddItemGroup _addItemGroup;

        /// <summary>
        /// The mail message whose pack is being opened.
        /// </summary>
        public DefaultNamespace.ModernShop.Mail.MailMessage SuperCaseMessage { get; private set; }

        /// <summary>
        /// A new call replaces the message stored earlier.
        /// </summary>
        public void RegisterSuperCaseMessage(DefaultNamespace.ModernShop.Mail.MailMessage message) => SuperCaseMessage = message;

        /// <summary>
        /// Opens a pack (the box of that uid): each of its things goes to the player.
        /// </summary>
        public void OpenPackOfItems(string pack)
        {
            // An unknown pack uid returns before anything is sent.
            var box = _lootBoxes.GetLootBox(pack);
            if (box == null)
                return;

            // All things in the box go into one sender, which is sent once after the loop.
            var sender = _addItemGroup.Sender();
            foreach (var entry in box.Items)
                sender.AddItem(entry.Name, entry.Count);
            sender.Send();
        }

        public void OpenPackOfItems(DefaultNamespace.ModernShop.Mail.ILootBox box) => OpenPackOfItems(box.Uid);

        /// <summary>
        /// The shop item of a product, or null for a uid the list lacks.
        /// </summary>
        public AdvancedShopItem Get(string marketUid)
        {
            var iap = _iaPsData.GetMarketUid(marketUid);
            // Only the uid, SItemId and price are copied from the catalogue entry into the new
            // shop item.
            return iap == null
                ? null
                : new AdvancedShopItem { Product = new AdvancedShopItem.ShopProduct { Uid = iap.Uid, SItemId = iap.SItemId, Price = iap.price } };
        }

        /// <summary>
        /// For an unknown uid, ShopItem is null while ShopArguments still carries the uid.
        /// </summary>
        public AdvancedShopWithArguments GetWithArguments(string marketUid) =>
            new AdvancedShopWithArguments { ShopItem = Get(marketUid), ShopArguments = marketUid };
    }
}
