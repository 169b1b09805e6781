/*
 * Runs the special offer window. Initialize hands promo pack data to PromoPack. Show attaches the
 * back handler, then picks one offer part and gives it to the view along with Open as a callback.
 * Open wires the view's buy and close actions. A buy goes through the market proxy: success
 * refreshes the modern shop, and failure closes the window. Unlisten detaches both the view and
 * the back handler.
 */
using System.Collections.Generic;
using Acme.Gui.Abstractions;
using Acme.Gui.Interfaces;
using Acme.Gui.Signals;
using Acme.Market;
using Acme.Utils;
using Adrvertise;
using DefaultNamespace;
using DefaultNamespace.ModernShop;
using Dublons.Signals;
using Other;
using Survival.Signals;
using Survival.SpecialOfferModul;
using JetBrains.Annotations;
using Plugins.Extensions.Acme.Market.Controllers;
using Survival.Views.UIView;
using Things.Models;
using UnityEngine;
using Zenject;

namespace Survival.Windows.Panels {
    public class SpecialOfferManager : AbstractWindowManager, IInitializable, IOpen<int> {
        
        [UsedImplicitly] [Inject(Id = "UI")]
        private readonly Camera _camera;

        public static string [] UID_SPEC_OFFERS;
        
        private int _index;
        private readonly UISpecialOffer _view;
        private readonly OnBack _onBack;
        private readonly IAPsDataBase _iaPsDataBase;
        private readonly Items _items;
        private readonly MarketProxy _marketController;
        private readonly Transitions _transitions;
        private readonly AdvertiseShow _advertise;
        private readonly DublonSignals _dublonSignals;
        private readonly AddItemGroup _addItem;
        private readonly AnalyticsRaft _analyticsRaft;
        private readonly SpecialOfferStarter _specialOfferStarter;
        private readonly Loading _loading;
        private readonly ModernShopManager _modernShopManager;
        private readonly SpecialOfferIconManager _specialOfferIconManager;
        private readonly global::Survival.Data.SpecialOfferData _data;

        public void Initialize() {
            PromoPack.Init(Data.Mods.PromoPacks);
        }

        public override void Show() {
            // Listening starts before the data refresh, so the back handler is already attached
            // when the view receives its offer and Open callback.
            base.Show();
            Listen();
            RefreshData();
        }

        private void RefreshData() {
            foreach (var tuple in _data.Mods.SpecialOfferParts.Tuples) {
                // Only the first part that is unbought, buyable, within its time list and fitting
                // is shown. Example: if the first part is bought and the second qualifies, the
                // second is shown and the loop stops. If no part qualifies, the view is not
                // updated.
                if (tuple.Value.HasBought || !tuple.Value.IsAbleToBuy || tuple.Value.TimeList.IsTimeOut() || !tuple.Value.IsFitting) 
                    continue;
                
                _view.UpdateInfo(tuple.Value, _camera, Open);
                break;
            }
        }

        private string GetRealMoneyCost(string iapUid) {
            var realProduct = _marketController.GetGoods(iapUid);

            // A product unknown to the market yields the text "no iap" instead of a price.
            return realProduct != null ? realProduct.Cost.Amount.ToString() : "no iap";
        }

        private string GetCoins(string iapUid) {
            var iaP = _iaPsDataBase.Tuples[iapUid];
            var exchange = _data.Mods.Exchange.Tuples[iaP.Group.Data.Uid];
            // The coin amount grows linearly with the data count, and the int cast drops any
            // fraction. Example: Size 100, SizeFlex 20 and Count 3 give 160.
            var realCoinValue =
                (int) ((double) exchange.Size + exchange.SizeFlex * _data.Count);

            return realCoinValue.ToString();
        }

        private List<Item> GetItems(string iapUid) {
            var iaP = _iaPsDataBase.Tuples[iapUid];
            List<Item> items = new List<Item>();
            
            foreach (var iaPRewardTuple in _iaPsDataBase.Tuples[iapUid].Rewards.Tuples) {
                // Only item rewards are collected. The item comes from the shared things table
                // when the items count exceeds the IAP uid read as an int; otherwise the reward's
                // own item is used.
                if(iaPRewardTuple.Value is IAPsRewardItems iaPRewardItems)
                    items.Add(_items.Count > iaP.Uid.ToInt() ? _items.Things[iaPRewardItems.Item.Uid] : iaPRewardItems.Item);
            }

            return items;
        }

        private List<int> GetAmountItem(string iapUid) {
            List<int> amountItem = new List<int>();
            
            foreach (var iaPRewardTuple in _iaPsDataBase.Tuples[iapUid].Rewards.Tuples) {
                // This filters the same rewards as GetItems, so each amount lines up by position
                // with the item list.
                if(iaPRewardTuple.Value is IAPsRewardItems iaPRewardItems)
                    amountItem.Add(_items.Count > _iaPsDataBase.Tuples[iapUid].Uid.ToInt() ? iaPRewardItems.Amount : iaPRewardItems.Amount);
            }
            
            return amountItem;
        }

        public override void Listen() {
            _onBack.Subscribe(OnBack);
        }

        private void OnBuy() {
            // The store's answer: paid completes the buy, anything else closes the window.
            _marketController.Buy(_view.Part.Iap, (goods, response) => {
                if (response.Success)
                    OnCompleteBuy();
                else
                    OnFail();
            });
        }

        private void OnCompleteBuy() {
            // A successful buy refreshes the shop but leaves this window open.
            _modernShopManager.RefreshMarket();
        }

        private void OnFail() {
            Close();
        }

        private void OnClose() {
            Close();
        }

        public override void Unlisten() {
            // This mirrors Listen and Open by releasing the view's buy and close wiring and the
            // back subscription.
            _view.Unlisten();
            _onBack.Unsubscribe(OnBack);
        }

        public void Open(int value) {
            // The same index is stored and passed to the view, whose buttons then call OnBuy and
            // OnClose.
            _index = value;
            _view.Listen(value, OnBuy, OnClose);
        }
        
        private void OnBack() {
            Close();
        }

        /// <summary>
        /// Transitions bundles the signals that open the purchase-done and purchase popups.
        /// </summary>
        public class Transitions {
            public readonly OpenSignal<PurchaseDonePopupManager, Goods> PurchaseDone;
            public readonly OpenSignal<PurchasePopupManager, PurchasePopupManager.PurchasePopupValue> Purchase;
        }
    } }
