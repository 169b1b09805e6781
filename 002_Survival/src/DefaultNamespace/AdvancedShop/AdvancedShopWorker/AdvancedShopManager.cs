using System;
using System.Linq;
using Acme.Gui.Controllers;
using Acme.Gui.Interfaces;
using Acme.Localization.Controllers;
using Acme.Market;
using Acme.Merchant;
using DefaultNamespace.AdvancedShop.AdvancedShopPurchasePopup;
using Plugins.Extensions.Acme.Market.Controllers;
using Survival.Controllers;

using Things.Models;
using UnityEngine;

namespace DefaultNamespace.AdvancedShop.AdvancedShopWorker
{
    /// <summary>
    /// Front for shop purchases and rewarded-video unlocks that shows the success or fail popup
    /// afterwards.
    /// </summary>
    public class AdvancedShopManager
    {
        private readonly AdvancedShopBuyer _buyer;
        private readonly WindowsController _windows;
        private readonly LocalizationManager _localization;
        private readonly AdvancedShopHelper _helper;
        private readonly AdvertiseShow _advertiseShow;
        private readonly Items _items;

        /// <summary>
        /// Remembered so the success popup can describe the product after the asynchronous buy
        /// returns; a newer Buy overwrites it.
        /// </summary>
        private string _currentUid;
        private Action _onSuccessVideo;
        private Action<Response> _onEndBuy;
        private bool _isSpecialPurchase;

        public void Buy(string iapUid)
        {
            if (_listeners.TryGetValue(iapUid, out var listener))
            {
                listener();
                return;
            }

            _currentUid = iapUid;
            // Store-window purchases always show a popup and report to no outside callback.
            _buyer.Buy(iapUid, OnBuyFromOtherPlace, "STORE_WINDOW (Магазин)");
        }

        public void Buy(string iapUid, string place, Action<Response> onEnd, bool isSpecialPurchase = false)
        {
            // Special purchases skip the popups here and leave all feedback to onEnd.
            _isSpecialPurchase = isSpecialPurchase;
            _currentUid = iapUid;
            _onEndBuy = onEnd;
            _buyer.Buy(iapUid: iapUid, OnBuy, place);
        }

        private void OnBuyFromOtherPlace(Response response)
        {
            switch (response.Result)
            {
                case ResponseType.Success:
                    PlayerPrefs.SetInt(BoughtKey(_currentUid), 1);
                    ShowSuccessfulWindow();
                    break;
                case ResponseType.Unsuccess:
                    ShowUnsuccessfulWindow(response.Message);
                    break;
                case ResponseType.Error:
                    ShowUnsuccessfulWindow(_localization["UI.Store.Purchase.ERROR"]);
                    break;
            }
            
        }

        private void OnBuy(Response response)
        {
            if (response.Success)
                PlayerPrefs.SetInt(BoughtKey(_currentUid), 1);

            if (!_isSpecialPurchase)
            {
                switch (response.Result)
                {
                    case ResponseType.Success:
                        ShowSuccessfulWindow();
                        break;
                    case ResponseType.Unsuccess:
                        ShowUnsuccessfulWindow(response.Message);
                        break;
                    case ResponseType.Error:
                        ShowUnsuccessfulWindow(_localization["UI.Store.Purchase.ERROR"]);
                        break;
                }
            }

            // Invoked for every result, after any popup has been opened.
            _onEndBuy?.Invoke(response);
        }

        private void ShowUnsuccessfulWindow(string str)
        {
            var value = new AdvancedShopPurchasePopupValue()
            {
                Type = AdvancedShopPurchasePopupType.Fail,
                Header = _localization["UI.Store.Purchase.Unsuccessful.Title"],
                Description = str
            };

            _windows.Open<AdvancedShopPurchasePopupManager, AdvancedShopPurchasePopupValue>(value);
        }

        private void ShowSuccessfulWindow()
        {
            AdvancedShopPurchasePopupValue value = GetValue(_helper.GetIapItem(_currentUid));

            _windows.Open<AdvancedShopPurchasePopupManager, AdvancedShopPurchasePopupValue>(value);
        }

        /// <summary>
        /// Describes only the first reward; unknown types are logged and give null, which is then
        /// passed to the popup.
        /// </summary>
        private AdvancedShopPurchasePopupValue GetValue(IAPItem iap)
        {
            Valuable valuable = iap.Rewards[0];

            switch (valuable.Type)
            {
                case ValuableType.Item:
                    return new AdvancedShopPurchasePopupValue()
                    {
                        Type = AdvancedShopPurchasePopupType.Ordinary,
                        Header = _localization["Thing.Name_" + _helper.GetIapItem(_currentUid).Rewards[0].Name],
                        Icon = _items.Get(valuable.Name).SmallIcon,
                        Description = _localization["Thing." + valuable.Name]
                    };
                case ValuableType.Dublons:
                    return new AdvancedShopPurchasePopupValue()
                    {
                        Type = AdvancedShopPurchasePopupType.Ordinary,
                        Header = _localization["Thing.Name_dublon"],
                        Icon = Resources.Load<Sprite>("DublonSpriteAtlas"),
                        Description = _localization["UI.Store.ModernShop.Dublons"]
                    };
                case ValuableType.Experience:
                    return new AdvancedShopPurchasePopupValue()
                    {
                        Type = AdvancedShopPurchasePopupType.Ordinary,
                        Header = _localization["UI.Store.ModernShop.Experience"],
                        Icon = Resources.Load<Sprite>("ExpSpriteAtlas"),
                        Description = "<" + _localization["UI.Store.ModernShop.Experience"] + " " +
                                   valuable.Amount + ">"
                    };
                default:
                    Debug.LogError("AdvancedShopManager.GetValue : Такого кейса нет: " + valuable.Type);
                    break;
            }

            return null;
        }
        
        public void GiveReward(ItemsForAdd data, string placement)
        {
            _buyer.GiveReward(data, placement);
        }

        public void ShowRewardPurchasePopup(string itemUid, int quantity, System.Action onClose = null)
        {
            Item item = _items.Get(itemUid);
            string name = _localization["Thing.Name_" + itemUid];
            string icon = item.Icon;
            // Uses the counted text only for a quantity above 1, so 0 and 1 show the plain
            // received text.
            string mainText = quantity > 1
                ? _localization.Format("UI.Store.Gift.Received.X", quantity)
                : _localization.Format("UI.Store.Gift.Received");
            
            var value = new AdvancedShopPurchasePopupValue()
            {
                Type = AdvancedShopPurchasePopupType.Ordinary,
                Header = name,
                Icon = item.SmallIcon,
                Description = mainText,
                OnClose = onClose
            };

            _windows.Open<AdvancedShopPurchasePopupManager, AdvancedShopPurchasePopupValue>(value);
        }

        public void ShowSimpleRewardPurchasePopup(string str, string icon, System.Action onClose = null)
        {
            var value = new AdvancedShopPurchasePopupValue()
            {
                Type = AdvancedShopPurchasePopupType.Ordinary,
                Header = str,
                Icon = Resources.Load<Sprite>(icon),
                Description = _localization.Format("UI.Store.Gift.Received"),
                OnClose = onClose
            };

            _windows.Open<AdvancedShopPurchasePopupManager, AdvancedShopPurchasePopupValue>(value);
        }
        
        /// <summary>
        /// Покупка по видео
        /// </summary>
        /// <param name="purchaseUid">IAPItem.Uid</param>
        /// <param name="onSuccess">Успешность просмотра видео</param>
        public void BuyForVideo(string purchaseUid, System.Action onSuccess, string place = "Shop")
        {
            _currentUid = purchaseUid;
            _onSuccessVideo = onSuccess;
            _advertiseShow.RewardedAd(place, OnVideo);
        }

        private void OnVideo(Advertising.Enums.Result result)
        {
            switch (result)
            {
                case Advertising.Enums.Result.Success:
                        _onSuccessVideo?.Invoke();
                        break;
                default:
                        _windows.Close<IPopUp>();
                    break;
            }
        }

        private string _selectedPlace;

        /// <summary>
        /// Selects the offer's product: the popups after a buy describe it, and a buy without a
        /// place of its own is made from the offer's place and kind.
        /// </summary>
        public void SelectPurchase(IAPItem iap, string place, string kind)
        {
            _currentUid = iap.Uid;
            _selectedPlace = $"{place}_{kind}";
        }

        /// <summary>
        /// The player confirms the selected product before its purchase starts.
        /// </summary>
        public void Confirm()
        {
            Debug.Log($"Shop: {_currentUid} confirmed at {_selectedPlace}");
        }

        /// <summary>
        /// The offer closes: its product is no longer selected.
        /// </summary>
        public void Close()
        {
            _selectedPlace = null;
        }

        public void Buy(BuyIapSignalData data)
        {
            Buy(data.Uid, _selectedPlace ?? "offer", data.OnResult);
        }

        private readonly System.Collections.Generic.Dictionary<string, Action> _listeners =
            new System.Collections.Generic.Dictionary<string, Action>();

        /// <summary>
        /// A buy of that product from the store window goes to the listener (an offer that sells it its own way).
        /// </summary>
        public void Listen(string iapUid, Action onBuy) => _listeners[iapUid] = onBuy;

        private readonly global::Survival.Signals.AddQuantityExperience _addQuantityExperience;

        /// <summary>
        /// Gives the player experience (bought, or watched for).
        /// </summary>
        public void AddExpFromAdvert(int exp) => _addQuantityExperience.Dispatch(exp);

        /// <summary>
        /// A purchase the store restores: its rewards are given when it was paid.
        /// </summary>
        public void BuyFromRestore(Goods goods, Response response, string place)
        {
            if (response.Success)
                _buyer.GiveReward(goods, place);
        }

        /// <summary>
        /// Whether a product counts as free now (a funded box already paid), the last answer, and the minutes
        /// before that answer is asked again.
        /// </summary>
        public Func<string, bool> IsConsideredAsFree;
        public CheckFreeResult NewCheckFreeResult;
        public int MinutesBeforeReset;

        /// <summary>
        /// Whether the one-time product was bought.
        /// </summary>
        public bool IsBought(string iapUid) => PlayerPrefs.GetInt(BoughtKey(iapUid)) == 1;

        private static string BoughtKey(string iapUid) => "advanced.shop.bought." + iapUid;

        /// <summary>
        /// Whether a video can be shown now (the shop's video cells).
        /// </summary>
        public bool VideoAdIsFree() => _advertiseShow.IsVideoReady();

        /// <summary>
        /// A video cell: the product's rewards are given when the video is watched.
        /// </summary>
        public void ShowForMenuVideo(string iapUid) => BuyForVideo(iapUid, () => GiveReward(_helper.GetItemRewards(iapUid), "Shop"));

        /// <summary>
        /// The boxes a product gives (a box product's rewards), or null for a product that is no box.
        /// </summary>
        public LootboxBox GetBox(string iapUid)
        {
            var iap = _helper.GetIapItem(iapUid);
            return iap?.Type == IAPsType.Lootbox ? new LootboxBox { lootboxAmount = iap.Rewards.Sum(r => r.Amount) } : null;
        }

        public class LootboxBox
        {
            public int lootboxAmount;
        }

        /// <summary>
        /// Counts the boxes of a bundle the player bought.
        /// </summary>
        public static void SetBuyBundle(string iapUid, int quantity) =>
            PlayerPrefs.SetInt("advanced.shop.bundle." + iapUid, PlayerPrefs.GetInt("advanced.shop.bundle." + iapUid) + quantity);

        /// <summary>
        /// Counts a thing the player got from the shop.
        /// </summary>
        public static void AddItem(SpendItem item) =>
            PlayerPrefs.SetInt("advanced.shop.item." + item.itemName, PlayerPrefs.GetInt("advanced.shop.item." + item.itemName) + item.quantity);

        /// <summary>
        /// Buys a time offer's product; onSuccess runs only once the store answers paid.
        /// </summary>
        public void BuyWithTimeOffer(string iapUid, Action onSuccess) =>
            Buy(iapUid, "TimeOffer", response => { if (response.Success) onSuccess?.Invoke(); });

        public bool IsOpen => AdvancedShopHelper.IsOpen(_windows);

        /// <summary>
        /// The daily pack: the first special offer of the shop's products.
        /// </summary>
        private IAPItem DailyPack => _iaps.Find(IAPsType.SpecialOffer).FirstOrDefault();

        private readonly IAPsDataBase _iaps;

        /// <summary>
        /// Whether the sale's pack was bought (or there is none to sell).
        /// </summary>
        public bool SaleReached() => DailyPack == null || IsBought(DailyPack.Uid);

        /// <summary>
        /// Opens the special offer's window (its first layout), when the daily pack is still to buy;
        /// tells whether it opened.
        /// </summary>
        public bool OpenDailyPack()
        {
            if (SaleReached())
                return false;
            _windows.Open<global::Survival.Windows.Panels.SpecialOfferManager, int>(0);
            return true;
        }

        /// <summary>
        /// The buy is done: no product stays selected for the popups.
        /// </summary>
        public void RefreshMarket() => _currentUid = null;
    }
}
