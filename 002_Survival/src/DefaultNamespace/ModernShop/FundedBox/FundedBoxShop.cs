/*
 * Sells the one-off funded box and hands out its prizes by mail. Initialize must run first: it
 * loads the bought flag, caches the matching IAP items, subscribes to restores and plugs
 * CheckAsFree into the advanced shop manager. Buy asks the market player to buy the goods whose
 * uid equals the container's "iap" entry. OnBuyComplete then closes the popup on failure, or on
 * success stores the flag, mails a prize and runs the caller's callback. Every setting (iap uid,
 * icon, index, count, reward) lives in the funded box container's storage, and GivePrizes writes
 * the index back there.
 */
using System;
using System.Collections.Generic;
using Acme.Cloud.DataService.Interfaces;
using Acme.Gui.Controllers;
using Acme.Gui.Interfaces;
using Acme.Localization.Controllers;
using Acme.Market;
using Containers;
using Survival.Windows;
using DefaultNamespace.AdvancedShop.AdvancedShopWorker;
using DefaultNamespace.ModernShop.Mail;
using Plugins.Extensions.Acme.Market.Controllers;
using UnityEngine;
using Zenject;

namespace DefaultNamespace.ModernShop.FundedBox
{
    public class FundedBoxShop : IInitializable
    {
        /// <summary>
        /// Static, so every instance shares it. In this code only Load sets it, to true when the
        /// saved flag is true, and CheckAsFree reads it.
        /// </summary>
        public static bool IsBuy;
        
        private readonly IDataService _dataService;
        private readonly IAPsDataBase _iaPsDataBase;
        private readonly MarketProxy _marketProxy;
        private readonly WindowsController _windows;
        private readonly AdvancedShopManager _advancedShopManager;
        private readonly LocalizationManager _localization;
        private readonly FundedBoxContainer _fundedBoxContainer;
        
        private const string SAVE_KEY = "funded.box.already.buy";
        private List<IAPItem> _iapItems;
        private Action _onBuySuccessful;

        /// <summary>
        /// The callback is stored before the search. If no available goods match the uid, no
        /// request is made and this callback is not run.
        /// </summary>
        public void Buy(int level, Action onBuySuccessful)
        {
             _onBuySuccessful = onBuySuccessful;
             string iapUid = GetIapUid(level);
             IPlayer player = _marketProxy.GetPlayer();

             foreach (Goods goods in player.AvailableGoods)
             {
                 if (goods.Item.Info.Uid == iapUid)
                 {
                     player.RequestToBuy(goods, OnBuyComplete);
                     return;
                 }
             }
        }

        /// <summary>
        /// Restored purchases are matched by Info.Id against the boot key, not by the uid that Buy
        /// uses. A match closes the popup and saves the bought flag but gives no prizes.
        /// </summary>
        public void OnRestoreComplete(Goods goods, Response response)
        {
            if (goods == null)
                return;
            
            if (goods.Item.Info.Id != Boot.FUNDED_BOX_IAP_KEY)
                return;
            
            _windows.ClosePopup<FundedBoxWindowManager>();
            
            _dataService.Change(new Settings(SAVE_KEY, true));
        }
        
        private void OnBuyComplete(Goods goods, Response response)
        {
            // Error closes the popup and shows the localized alert, and Unsuccess only closes it.
            // Any other result acts only when Success is true.
            if (response.Result == ResponseType.Error)
            {
                _windows.ClosePopup<FundedBoxWindowManager>();
                _windows.ShowPopup<AlertAttentionPopupManager, string>(_localization.Get("error.message"));
                return;
            }

            if (response.Result == ResponseType.Unsuccess)
            {
                _windows.ClosePopup<FundedBoxWindowManager>();
                return;
            }

            if (response.Success)
            {
                // The flag is saved before prizes are given, so it is stored even if GivePrizes
                // throws.
                _dataService.Change(new Settings(SAVE_KEY, true));
                
                GivePrizes();
                
                _onBuySuccessful();
            }
        }

        public void Initialize()
        {
            Load();
            
            GetIapItems();
            
            _marketProxy.RestoreComplete += OnRestoreComplete;

            // From here on, the shop manager asks CheckAsFree whether an IAP counts as free. It
            // starts from a fresh CheckFreeResult(false, 0) with MinutesBeforeReset set to 1.
            _advancedShopManager.IsConsideredAsFree = CheckAsFree;
            _advancedShopManager.NewCheckFreeResult = new CheckFreeResult(false, 0);
            _advancedShopManager.MinutesBeforeReset = 1;
        }

        private void Load()
        {
            bool isBuy = _dataService.TryGetBool(SAVE_KEY);
            if (isBuy)
                IsBuy = true;
        }

        private void Save()
        {
            _dataService.Change(new Settings(SAVE_KEY, true));
        }

        public string GetPrice(int level)
        {
            if (_iapItems == null)
                GetIapItems();
            

            // An empty string is returned when no item has the uid, when the price is null or
            // empty, or when reading Price throws.
            IAPItem needItem = _iapItems.Find(x => x.Uid == GetIapUid(level));

            if (needItem == null)
                return String.Empty;
            
            try
            {
                string str = needItem.Price;
                if (string.IsNullOrEmpty(str))
                    return string.Empty;
                return str;
            }
            catch (Exception ex)
            {
                return String.Empty;
            }
        }

        /// <summary>
        /// The level is not used: every level reads the same "iap" entry.
        /// </summary>
        private string GetIapUid(int level)
        {
            return _fundedBoxContainer.Container.Storage.Get("iap");
        }

        private void GetIapItems()
        {
            _iapItems = _iaPsDataBase.GetItems().FindAll(x => x.Uid == _fundedBoxContainer.Container.Storage.Get("iap"));
        }

        public string GetIcon()
        {
            return _fundedBoxContainer.Container.Storage.Get("icon");
        }
        
        public void BuyFundedBox(Action onBuySuccessful)
        {
            Buy(0, onBuySuccessful);
        }
        
        /// <summary>
        /// Advances the stored index and mails the reward while the new index is still below
        /// "count". With count 3, index 0 becomes 1 and mails, 1 becomes 2 and mails, then 2
        /// becomes 3 and stops, so count minus one rewards are sent.
        /// </summary>
        private void GivePrizes()
        {
            int index = _fundedBoxContainer.Container.Storage.Get("index", 0);
            var count = index + 1;
            _fundedBoxContainer.Container.Storage.Set("index", count);

            if (count >= _fundedBoxContainer.Container.Storage.Get("count", 0))
                return;
            
            // The reward array is converted to a dictionary that must hold "reward" and "count"
            // keys. If "count" does not parse as an int, this throws.
            Dictionary<string, string> reward = _fundedBoxContainer.Container.Storage.Get<string[]>("reward").ConvertToDictionary();
            
            // PutMessage gives the message its index and stacks it with any earlier message for
            // the same item.
            MailMessage message = new MailMessage
            {
                Name = "Master",
                Header = _localization.Get("master.says"),
                Item = reward["reward"],
                Quantity = int.Parse(reward["count"]),
                Placement = "shop"
            };
            
            MailManager mailManager = _mailManager;
            mailManager.PutMessage(message);
        }

        private void ShowPurchaseSuccessfulWindow()
        {
        }

        private readonly MailManager _mailManager;

        /// <summary>
        /// A funded box counts as free while its prizes wait to be given; it is free again a minute after.
        /// </summary>
        private bool CheckAsFree(string iapUid) =>
            iapUid == GetIapUid(0) && IsBuy && _fundedBoxContainer.Container.Storage.Get("index", 0) < _fundedBoxContainer.Container.Storage.Get("count", 0);
    }
}
