/*
 * Runs the window that offers up to three loot box purchases, paid through the market proxy or
 * with dublons through the dublon signal, and hands each bought box to the reward popup, the mail
 * and the inventory. Open sets the current box data through GetData and then fills the buy window,
 * either from a stored selected pack or from the first three market lootbox products that have buy
 * data. The _data field that GetData sets feeds nearly every later step: the popup text and icon,
 * the mail entry, the tier that GetItem picks and the next box opened on close. So Open or
 * OpenRandomly must run before any purchase callback relies on it.
 */
using System;
using System.Collections.Generic;
using Acme.Gui;
using Acme.Gui.Abstractions;
using Acme.Gui.Interfaces;
using Acme.Gui.Signals;
using DefaultNamespace.AdvancedShop;
using DefaultNamespace.AdvancedShop.AdvancedShopWorker;
using DefaultNamespace.ModernShop.Mail;
using Dublons.Signals;
using Acme.Market;
using Acme.Cloud.DataService.Interfaces;
using Acme.Localization;
using Acme.Localization.Controllers;
using Adrvertise;
using ModernShop.LootBox.Data;
using Plugins.Extensions.Acme.Market.Controllers;
using UnityEngine;
using Other.StringSupport;

namespace ModernShop.LootBox
{
	public class LootboxBuyManager : AbstractWindowManager, IOpen<string>, IPopUp
	{
		private readonly LootboxBuyWindow _lootboxBuyWindow;
		private readonly LootboxWindow _lootboxWindow;
		private readonly Acme.Market.IAPsDataBase _iaPsData;
		private readonly LocalizationManager _localizationManager;
		private readonly MarketProxy _marketProxy;
		private readonly MailManager _mailManager;
		private readonly DublonSignals _dublonSignals;
		private readonly OnBack _onBack;
        private readonly AnalyticsRaft _analytics;
        private readonly IDataService _dataService;
        private readonly AdvancedShopManager _advancedShop;
		
		private List<IAPItem> _boxes;
		/// <summary>
		/// Read from the LootBoxes source on every access, so the list is never cached here.
		/// </summary>
		private List<LootboxBuyData> _boxesData => _lootBoxes.Buys;
		private LootboxBuyData _data;

        private const string CURRENT_DATA_KEY = "Current.Lootboxbuy.Data";

        /// <summary>
        /// The buy window passes each pressed button's position as the index that OnBuy and
        /// OnBuyForDublons receive.
        /// </summary>
        public override void Listen()
		{
			base.Listen();
			_marketProxy.RestoreCompleteSignal += OnRestoreComplete;
			_marketProxy.BuyCompleteSignal += OnBuyComplete;
			_onBack.OnComplete += OnClose;
			_lootboxBuyWindow.Listen(OnBuy, OnBuyForDublons, OnClose);
		}
		
		private void OnClose()
		{
            // Closing moves the box window on to the box after the current one, and the close
            // event is sent only when the current product id is not empty.
            if (_data != null)
                _lootboxWindow.Open(_data.NextIapUid);

            if (!string.IsNullOrEmpty(_data?.Iap))
            {
                _analytics.Send(AnalyticNames.PROMO_CLOSE,
                    new Flag(AnalyticKeys.IAP, _data.Iap));
            }
        }
        
        private void OnBuy(int index)
        {
            // The index is a button position used directly on the buy list, but the purchase goes
            // to the first entry with the same bundle, so entries that share a bundle resolve to
            // the earliest one.
            var bundle = _boxesData[index].Bundle;
            
            Buy(_boxesData.Find(x => x.Bundle == bundle));
            
            // The click event's price comes from the products loaded by the last Open, matched on
            // this entry's product id.
            var iap = _boxes.Find(i => i.SKU == _boxesData[index].Iap);
            
            _analytics.Send(AnalyticNames.PROMO_CLICK, new Flag(AnalyticKeys.IAP, _boxesData[index].Iap),
                new Flag(AnalyticKeys.PRE_PAY_PRICE, iap.DefaultPriceMicros));
        }
        
        private void Buy(LootboxBuyData data)
        {
            var goods = _iaPsData.Metadata.Find(data.Iap);
			
            // The reward data must parse as a whole number, or nothing is bought. For example, "2"
            // starts the purchase, and on success two boxes are mailed and the box window moves on
            // to the next product.
            if (int.TryParse(data.RewardData, out var quantity))
            {
                _marketProxy.Buy(goods, result =>
                {
                    if (result.Success)
                    {
                        SendLootboxToMail(quantity);

                        _lootboxWindow.Open(data.NextIapUid);
                    }
                });
            }
        }
        
        public void Buy(ModernShop.LootBox.Data.LootboxData data, int index)
        {
            // The dublon goods are built from the entry's DublonReward value and the button index
            // and titled with the shown box's name; OnBuyForDublons is passed along as the reply.
            var goods = DublonGoods.New(_boxesData[index].DublonReward, index);
            
            goods.Metadata.DisplayName = data.Name;

            _dublonSignals.Send(goods, OnBuyForDublons);
        }
        
        private void OnBuyForDublons(int index)
        {
            // No payment is made here. The reward count is parsed the same way as on the market
            // path, and a value that isn't a number skips both the mail and the next window.
            var reward = _boxesData[index];
            
            if (int.TryParse(reward.RewardData, out var quantity))
            {
                SendLootboxToMail(quantity);

                _lootboxWindow.Open(reward.NextIapUid);
            }
        }
        
		public string Place => ManagerPlaces.Market;
		
		/// <summary>
		/// A restored purchase is rewarded only when the shop knows a box for that product. The
		/// local named _data shadows the field, and SendLootboxToMail still reads the field.
		/// </summary>
		public void OnRestoreComplete(Goods goods, Response result)
        {
            if (result == null || !result.Success)
                return;

            var _data = _advancedShop.GetBox(goods.ProductId);

            if (_data != null)
            {
                SendLootboxToMail(_data.lootboxAmount);
            }
        }
		
		/// <summary>
		/// A completed purchase adds the box straight to the inventory; a missing or failed result
		/// is ignored.
		/// </summary>
		public void OnBuyComplete(Goods goods, Response result)
		{
			if (result == null || !result.Success)
				return;

			var data = _advancedShop.GetBox(goods.ProductId);

			if (data != null)
			{
				AddLootbox(goods.ProductId, data.lootboxAmount);
			}
		}
		
		/// <summary>
		/// One purchase triggers three steps: a reward popup whose action adds the boxes to the
		/// inventory, a bundle record in the shop manager, and a mail entry for the same product id
		/// and count. All three read the name, icon and product id from _data, and the "#name"
		/// marker in the localized text is replaced with the formatted box name.
		/// </summary>
		private void SendLootboxToMail(int quantity)
		{
            string title = _localizationManager.GetString(LocalizationKeys.RESULT_TITLE);

            string text = _localizationManager.GetString(LocalizationKeys.LOOTBOX_1_WAS_BOUGHT);

            text = text.Replace("#name", StringExtension.FormatName(_data.Name));

		    _advancedShop.ShowSimpleRewardPurchasePopup(title + "\n" + text, _data.Icon, () => { AddLootbox(_data.Iap, quantity); });

            AdvancedShopManager.SetBuyBundle(_data.Iap, quantity);
            _mailManager.PutLootbox(_data.Iap, quantity);
		}
		
		public void AddLootbox(string iapUid, int quantity)
		{
			// The title of the matching lootbox product names the inventory item. The stored
			// running quantity grows by the count, so 3 stored plus 2 bought gives 5.
			var boxType = _iaPsData.Metadata.Find(ConvertToItemType.AllLootboxes, iapUid);
			var box = GetItem(boxType.Title);
            
            PlayerPrefs.SetInt("Current.Lootbox.Quantity", PlayerPrefs.GetInt("Current.Lootbox.Quantity") + quantity);
					
            Inventory.Current.Add(box);
		}

		public bool IsItemLootbox(string item)
		{
			var lItemInvId = PlayerPrefs.GetString("Current.Lootbox.Item");
			var lItemQuantity = PlayerPrefs.GetInt("Current.Lootbox.Quantity");

			// True only when the stored quantity is above zero and the stored item id equals the
			// given name exactly, compared ordinally and so case-sensitive.
			return lItemQuantity > 0 && string.Compare(lItemInvId, item, StringComparison.Ordinal) == 0;
		}

		private InventorItem GetItem(string name)
		{
			// Among the stacks with this name, the one with the current box's tier wins; if none
			// has it, a new item with quantity zero is made, not yet in the inventory.
			var items = Inventory.Current.Storage.FindAll(i => string.Compare(i.Item, name) == 0);
			
			foreach (var item in items)
				if (item.Tier == _data.Tier)
					return item;

			return new InventorItem(name, 0);
		}

		public void Open(string iapUid)
		{
            var goods = _iaPsData.Metadata.Find(x => x.ProductId == iapUid);
            
            // The product is marked inactive once the counted purchase flow events for this id
            // reach its limit; for example, a limit of 3 with 3 counted events deactivates it.
            goods.Active = !(GameAnalyticsStats.Count(AnalyticKeys.IAP_FLOW, iapUid) >= goods.Metadata.PurchaseLimit);
            
            Show();
			
            GetData(iapUid);

            // Show has already run, so with no data found the method returns without setting any
            // boxes.
            if (_data == null) return;
            
            // A stored selected pack is kept only while the player owns none of its rewards at
            // that tier and its bundle flag is active; cash and dublon rewards never count as
            // owned. An owned reward deletes the stored selection.
            var selected = _boxesData.FindAll(x => string.Compare(x.BundleUid, PlayerPrefs.GetString("Current.SelectedPack")) == 0);
            
            bool hasCurrentSelect = false;
            
            foreach (var item in selected)
            {
                var select = Inventory.Current.Find(i => string.Compare(i.Item, item.Reward) == 0 && i.Tier == item.Tier && (item.Reward != CollectableItemsNames.CASH && item.Reward != CollectableItemsNames.DUBLON));
                
                if (select != null)
                    PlayerPrefs.DeleteKey("Current.SelectedPack");

                else
                { 
	                if (item.DisplayByFlags && LootBoxHelper.IsFlagActiveFromBundlePlayerPrefs(item.Bundle))
	                {
		                hasCurrentSelect = true;
		                PlayerPrefs.SetString("Current.SelectedPack", item.BundleUid);
		                _lootboxBuyWindow.SetBoxes(selected);
		                break;
	                }
                }
            }
            // Otherwise up to three boxes are taken in market product order, skipping products
            // that have no buy entry with a matching product id.
            if (!hasCurrentSelect)
            {
	            _boxes = _iaPsData.Metadata.FindAll(ConvertToItemType.IAPLootbox);

	            List<LootboxBuyData> lootBoxes = new List<LootboxBuyData>(_boxes.Count);

	            foreach (var item in _boxes)
	            {
		            var boxData = _boxesData.Find(i => string.Compare(i.Iap, item.SKU) == 0);

		            if (boxData != default)
		            {
			            lootBoxes.Add(boxData);

			            if (lootBoxes.Count >= 3)
				            break;
		            }
	            }
	            
	            _lootboxBuyWindow.SetBoxes(lootBoxes);
            }
        }
		
		private void GetData(string iapUid)
		{
            // Box data from LootBoxHelper wins; otherwise the buy entry matching the market
            // product's id is used.
            var data = LootBoxHelper.GetData(iapUid);

            if (data != default)
            {
                _data = data;
                return;
            }
			var goods = _iaPsData.Metadata.Find(iapUid);
			var find = _boxesData.Find(i => i.Iap == goods.ProductId);
            
            if (find == null)
            {
                // When no entry matches the product, a market purchase starts at once. On success
                // it hides the window, mails the count parsed from the entry found by the raw id,
                // and opens the box window with the bought message for the product's name.
                var tmp = _boxesData.Find(i => i.Iap == iapUid);
                _marketProxy.Buy(goods, result =>
                {
                    if (result.Success)
                        BuyWithoutReward();
                    
                    void BuyWithoutReward()
                    {
                        Hide();

                        if (int.TryParse(tmp.RewardData, out var quantity))
                        {
                            SendLootboxToMail(quantity);
                        }
                        
                        _lootboxWindow.Open("+" +
                            _localizationManager.GetString(LocalizationKeys.LOOTBOX_1_WAS_BOUGHT)
                                .Replace("#name", goods.Metadata.Name));
                    }
                });
            }
			
			// With no match, _data ends up null, which makes Open return early.
			_data = find;
		}

        private readonly LootBoxes _lootBoxes;

        /// <summary>
        /// Opens the buy window for a box the shop describes (its product's boxes to buy).
        /// </summary>
        public void Open(LootboxData data) => Open(data.IapUid);

        /// <summary>
        /// Buys the box of that place in the window at once, for dublons.
        /// </summary>
        public void OpenRandomly(LootboxData data, int index)
        {
            // GetData runs first so that the mail and popup steps, reached through the dublon
            // reply, find _data set.
            GetData(data.IapUid);
            Buy(data, index);
        }
    }
}
