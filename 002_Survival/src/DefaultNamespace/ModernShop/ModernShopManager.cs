/*
 * Drives the in-game shop screen: it builds rubric tabs and purchase cells on a view, switches
 * between shop, purchases, mailbox, free-content and time-offer rubrics, and turns cell clicks
 * into purchases. Attach wires the view, subscribes to signals through Listen and lays out cells,
 * and Detach reverses that through Unlisten. A purchase starts in Buy or OnCellClick, goes through
 * the market proxy, a dublon payment or an ad flow, and always ends in OnBuyComplete.
 * OnBuyComplete picks the rewards, sends analytics, starts timers, hands items to the mail manager
 * and saves the shop data. Rewards taken from the mailbox come back through AddItems, which splits
 * dublons off from the other items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Acme.Gui.Signals;
using Advertising;
using Advertising.Enums;
using Adrvertise;
using Acme.Gui.Interfaces;
using Acme.Locale;
using Acme.Localization.Controllers;
using Acme.Market;
using Plugins.Extensions.Acme.Market.Controllers;
using Acme.Signals;
using DefaultNamespace.ModernShop.Banners;
using DefaultNamespace.ModernShop.FundedBox;
using DefaultNamespace.ModernShop.Mail;
using DefaultNamespace.TimeOffers;
using DropContainers.Resource;
using Dublons.Signals;
using ModernShop.LootBox;
using ModernShop.LootBox.Data;
using ModernShop.Other;
using Other;
using Statistics;
using Statistics.Signals;
using Survival.Controllers;
using Survival.Data;
using Survival.Interfaces;
using Survival.Models;
using Survival.Signals;
using Survival.Windows;
using Survival.Windows.Panels;
using MainScreen;
using ModernShop.TimerOff.Signals;
using Things.Models;
using UnityEngine;
using UnityEngine.UI;
using Zenject;
using Debug = UnityEngine.Debug;

namespace DefaultNamespace.ModernShop
{
    public partial class ModernShopManager : IBank, IPanel
    {
        public string Uid => Rubric.ModernShop;
        /// <summary>
        /// Static request to open a rubric by display name; SetNeedRubric reads it during Listen
        /// and clears it, so each request is used once.
        /// </summary>
        public static string NeedOpenRubric;

        private readonly ModernShopView _view;
        private readonly ModernShopData _data;
        private readonly LocalizationManager _localization;
        private readonly IAPsDataBase _iaPsData;
        private readonly Things.Models.Items _itemsData;
        private readonly MailManager _mailManager;
        private readonly AdvertiseShow _advertise;
        private readonly Loading _loading;
        private readonly Transitions _transitions;

        private readonly AddItemGroup _addItemGroup;
        private readonly DublonSignals _dublonSignals;
        private readonly PauseSettings _pause;
        private readonly AnalyticsRaft _analytics;
        private readonly MarketProxy _marketProxy;
        private readonly BlockingTimers _blockingTimers;
        private readonly TimeOfferEnd _timeOfferEnd;
        private readonly InventoryInfoManagerNEW _inventoryManager;

        /// <summary>
        /// Goods the shop can sell, looked up by Uid; most lookups use First, so an unknown uid
        /// throws instead of returning null.
        /// </summary>
        private readonly List<Goods> _myGoods;

        /// <summary>
        /// Uid of the last regular rubric opened through OpenRubric; the purchases rubric filters
        /// IAP items by this value.
        /// </summary>
        private string _lastOpenRubric;
        /// <summary>
        /// These button indices are reset to zero after either ad-error popup in OnVideoOk is
        /// dismissed.
        /// </summary>
        private int _indexMailButton;
        private int _indexFreeButton;
        private int _indexOfferButton;

        /// <summary>
        /// Cell widths worked out by ScoreWidthCells and passed on to every rubric type.
        /// </summary>
        private float _smallCellWidth;
        private float _bigCellWidth;

        /// <summary>
        /// Dublon amount for the free-resource reward, set by AddDublonsOnGameOver and then written
        /// into a good by OneRandomResourcesTakeFromGood.
        /// </summary>
        private int _randomFreeResources;

        public partial class Transitions
        {
            /// <summary>
            /// Popup and window signals the shop emits; every purchase result, ad prompt and error
            /// message reaches the player through these.
            /// </summary>
            public readonly OpenSignal<YesNoPopupManager, YesNoPopupManager.Data> YesNo;
            public readonly OpenSignal<PurchaseDonePopupManager, Goods> PurchaseDone;
            public readonly OpenSignal<SuperboxManagerBase, SuperboxManagerBase.SuperboxWindowValue> SuperBoxWindow;
            public readonly OpenSignal<LootboxManager, LootboxData> LootboxWindow;
            public readonly OpenSignal<PurchasePopupManager, PurchasePopupManager.PurchasePopupValue> PurchasePopup;
            public readonly OpenSignal<PremiumForShopManager> PremiumWindow;
            public readonly OpenSignal<AlertAttentionPopupManager, string> Alert;
            public readonly OpenSignal<FundedBoxWindowManager> FundedBox;
        }

        private readonly StatisticsAdd _statisticsAdd;
        private readonly ScreenStateChange _screenStateChange;
        private readonly AdvertiseManager _advertiseManager;
        private readonly PlayerManager _player;
        private readonly TimeOfferHelper _timeOfferHelper;
        private readonly DropContainersData _dropContainersData;
        /// <summary>
        /// Rubric types keyed by Uid, rebuilt on each Listen call; layout, creation and opening all
        /// enumerate this dictionary.
        /// </summary>
        private Dictionary<string, TypeModernShopRubric> _types;
        /// <summary>
        /// Item of the most recent Buy call; OnCellClick reads its IapType, so that branch depends
        /// on Buy having run first.
        /// </summary>
        private IAPItem _lastIap;
        /// <summary>
        /// Optional callback from Buy; when set, OnBuyComplete invokes it instead of showing the
        /// purchase-done popup.
        /// </summary>
        private Action _succesfulBuy;
        /// <summary>
        /// Offers currently on sale, replaced by SetActiveTimeOffers and shown by
        /// CreateOffersRubric.
        /// </summary>
        private List<DefaultNamespace.TimeOffers.TimeOffer> _activeOffers;
        /// <summary>
        /// Offer cells matched to _activeOffers by list position, so cell i always shows offer i.
        /// </summary>
        private readonly List<ModernShopCell> _offersCells;

        /// <summary>
        /// Attaches the view under the parent and hides every content area. Listen runs after the
        /// view is in place, because ScoreWidthCells measures the first view cell.
        /// </summary>
        public void Attach(Transform parent)
        {
            if (_view.Transform.root != null) return;
            
            // Detaching first clears any earlier subscriptions and rubrics, so attaching again
            // does not add handlers twice.
            Detach();
            
            _view.Attach(parent);
            _view.Detach();
            _view.DeactivateBigCell();
            _view.DeactivateCell();
            _view.DeactivateFreeContet();
            _view.DeactivateOfferCount();
            
            Listen();
            _view.Listen();
        }

        /// <summary>
        /// Detach reverses Attach: view removed, rubrics destroyed, signal handlers removed, and
        /// any open popup closed.
        /// </summary>
        public void Detach()
        {
            _view.Detach();
            _view.DestroyRubrics();
            Unlisten();

            ClosePopup();
        }
        
        /// <summary>
        /// Builds the rubric dictionary, calling Listen on each rubric, then subscribes to shop
        /// signals and lays out rubrics, cell widths, the mail counter and the red marks. The
        /// pending NeedOpenRubric is opened last, once every rubric exists.
        /// </summary>
        public void Listen()
        {
            _types = ModernDataBase.ModernShopRubric.Siblings.ToDictionary(m => m.Uid, v => 
            {
                var rubric = v.As<TypeModernShopRubric>();
                rubric.Listen();

                return rubric;
            });
            
            _addItemGroup.Add(OnAppWall);
            _dublonSignals.AddDublonsClick.Add(ForFreeDublons);
            _advertiseManager.Result += OnVideoComplete;
            _advertiseManager.SomethingCount += OnVideoOk;
            _marketProxy.SubscriptionComplete += OnSubscriptionComplete;
            _timeOfferEnd.Clear += OnTimeOfferEnd;
            
            // Rubrics must exist before widths are set, because SetWidthCells pushes the sizes
            // into every rubric.
            CreateRubrics();
            SetWidthCells(_bigCellWidth, _smallCellWidth);
            ScoreWidthCells();
            SetMailCounter();
            SetRubricImprovements(Rubric.ModernMailbox);
            SetRubricImprovements(Rubric.ModernShop);
            SetNeedRubric();
        }
        
        /// <summary>
        /// A big cell spans three small cells plus the two gaps between them: width 100 and spacing
        /// 10 give 100*3 + 10*2 = 320.
        /// </summary>
        private void ScoreWidthCells()
        {
            var width = _view.Cells.First().RectTransform.rect.width;
            _smallCellWidth = width;
            _bigCellWidth = (width * 3f) + (_view.Spase * 2);
            
            SetWidthCells(_bigCellWidth, _smallCellWidth);
        }

        /// <summary>
        /// Stores the widths and forwards them to every rubric type; only the view grid itself is
        /// sized without taking any arguments.
        /// </summary>
        public void SetWidthCells(float big, float small)
        {
            _view.SetWidthCellGrid();
            _bigCellWidth = big;
            _smallCellWidth = small;

            foreach (var type in _types)
            {
                type.Value.SetWidthCell(big, small);
            }
        }
        
        private void SetNeedRubric()
        {
            if (string.IsNullOrEmpty(NeedOpenRubric)) return;
            
            OpenRubric(NeedOpenRubric);
            NeedOpenRubric = null;
        }

        /// <summary>
        /// Takes a rubric uid, localizes it, and opens it by display name, because OpenRubric
        /// compares display names.
        /// </summary>
        private void OnRubricClick(string uid)
        {
            if (uid == null) return;
            
            OpenRubric(_localization[uid]);
        }
        
        /// <summary>
        /// Opens a rubric by display name. It stops when there is no header or the header already
        /// shows that name, so clicking the current tab does nothing. Otherwise it clears every
        /// content area, then activates exactly one of purchases, mailbox, offers, free content or
        /// a regular rubric.
        /// </summary>
        private void OpenRubric(string name)
        {
            if (_view.GetHeader() == null) return;
            if (_localization.GetText(_view.GetHeader().Name) == name) return;
            
            // The shop, mailbox, free box, offer and purchases entries are special tabs and are
            // left out of the regular-rubric search below.
            var types = _types.Where(x => x.Value.Uid != Rubric.ModernShop &&
                                          x.Value.Uid != Rubric.ModernMailbox &&
                                          x.Value.Uid != Rubric.ModernFreeBox &&
                                          x.Value.Uid != Rubric.EventOfferCell &&
                                          x.Value.Uid != Rubric.ModernShopPurchases);

            _view.OnMailClick(false);
            _view.OnClickFreeContent(false);
            _view.DeactivateFreeContet();
            _view.DisableGidTypes();
            _view.DeactivateCell();
            _view.DeactivateOfferCount();
            
            // Purchases and mailbox are matched against their raw constants; the offer and free
            // rubrics below are matched against their localized text.
            if (name == Rubric.ModernShopPurchases)
            {
                // The purchases tab lists IAP items whose uid starts with the last regular rubric
                // opened.
                OpenRubricWithPurchases(_lastOpenRubric);
                return;
            }

            if (name == Rubric.ModernMailbox)
            {
                OpenMailRubric();
                return;
            }
            
            if (name == _localization[Rubric.EventOfferCell])
            {
                CreateOffersRubric();
                _view.OnClickOfferContent(true);
                _view.ActivateOfferCount();
                // The badge shows the whole offer count, including offers that CreateOffersRubric
                // drops as expired.
                _view.SetOfferCount(_activeOffers.Count);
                return;
            }
            
            if (name == _localization[Rubric.ModernFreeBox])
            {
                _view.OnClickFreeContent(true);
                _view.ActivateFreeContet();
            }
            else
            {
                foreach (var type in types)
                {
                    // Rubrics are found by localized name; the first match is shown and remembered
                    // in _lastOpenRubric.
                    if (_localization.GetText(type.Value.Name) != name) continue;
                
                    _view.OnTypeClick(type.Value.Uid);
                    type.Value.Activate();
                    _lastOpenRubric = type.Value.Uid;
                    break;
                }

                _view.ActivateCell();
            }
            
            SetRubricImprovements(Rubric.ModernShop);
        }

        /// <summary>
        /// Adds click handlers to the mail buttons for each message. Unread messages get read and
        /// delete buttons, read but not deleted ones get take and delete buttons, and deleted
        /// messages get no handlers.
        /// </summary>
        private void OpenMailRubric()
        {
            _view.DeactivateCell();
            _view.OnMailClick();
            _view.OnClickFreeContent(false);
            _view.DeactivateFreeContet();
            
            for (var i = 0; i < _mailManager.GetMessages().Count; i++)
            {
                // The loop variable is copied because a C# for-loop variable is shared across
                // iterations; without the copy every handler would see the final count.
                var index = i;
                Button btnYes = null;
                Button btnNo = default;
                
                if(!_mailManager.GetMessages()[i].IsRead)
                {
                    btnYes = _view.GetBtnLootOrRead(i);
                    btnNo = _view.GetBtnDelete(i);
                    
                    if (btnYes != null) btnYes.onClick.AddListener(() => OnLootMailClick(index));
                    if (btnNo != null) btnNo.onClick.AddListener(() => DeleteMail(index));
                }
                else if(_mailManager.GetMessages()[i].IsRead && !_mailManager.GetMessages()[i].IsDeleted)
                {
                    btnYes = _view.GetBtnATake(i);
                    btnNo = _view.GetBtnDelete(i);
                    
                    if (btnYes != null) btnYes.onClick.AddListener(() => OnMailTakeClick(index));
                    if (btnNo != null)btnNo.onClick.AddListener(() => DeleteMail(index));
                }
            }
        }

        private void OnLootMailClick(int index) => _mailManager.Read(index);

        /// <summary>
        /// Takes a message's items and checks backpack space. When the overflow count is more than
        /// the free backpack cells, the player gets a choice popup instead.
        /// </summary>
        private void OnMailTakeClick(int index)
        {
            var items = _mailManager.Take(index);

            var itemsData = new ItemsForAdd(items.Items);
            
            var itemInCount = _player.GetItemsOverflow(items.Items, ItemLocation.Backpack);

            if (itemInCount > _player.EmptyCellsInBackpack)
            {
                NoSpace(items.Items, index);
                return;
            }
            
            // The string argument is a fixed analytics source label for mail.
            _analytics.LootBox.PurchaseLootBoxEvent("Почта",itemsData);
            AddItems(itemsData);
        }

        /// <summary>
        /// Asks whether to go ahead without room. Yes adds the items to the Craft location and then
        /// runs AddItems; No runs Read on the message again.
        /// </summary>
        private void NoSpace(ItemsForAdd items, int index)
        {
            var message = new YesNoPopupManager.Data(
                Acme.Locale.MessageKeys.Commands.YesNoCommand,
                Acme.Locale.MessageKeys.Commands.YesCommand,
                Acme.Locale.MessageKeys.Commands.NoCommand,
                (x) =>
                {
                    if (x)
                    {
                        var itemsData = new ItemsForAdd(items.Items);
                        _analytics.LootBox.PurchaseLootBoxEvent("Почта", itemsData);
                        _player.AddItems(items.Items, ItemLocation.Craft);
                        AddItems(itemsData);
                    }
                    else OnLootMailClick(index);
                });
                        
            _transitions.YesNo.Emit(message);

            // ClosePopup runs right after the YesNo signal is emitted.
            ClosePopup();
        }

        /// <summary>
        /// Shows the purchases grid for a rubric prefix and makes every filled or placeholder cell
        /// route its click to OnCellClick with that cell's Uid.
        /// </summary>
        public void OpenRubricWithPurchases(string nameRubric, GameObject[] lines = null, bool isShopInCraft = false)
        {
            _view.DeactivateCell();
            _view.OnClickMail(false);
            _view.DeactivateFreeContet();
            _view.OnClickFreeContent(false);
            _view.DeactivateGridBuy();
            _view.OnClickShopBuy(true);
            _view.ActivateGridBuy();

            var allPurchases = CreateLines(nameRubric, lines ?? new GameObject[0]);

            for (int i = 0; i < allPurchases; i++)
            {
                var cell = _view.GetCellBuyByIndex(i);
                cell.OnBtnClicked(m => OnCellClick(cell.Uid));
            }
        }

        /// <summary>
        /// Builds purchase cells for IAP items whose uid, lowercased, starts with nameRubric, so
        /// the prefix must be lowercase for anything to match. The return value is how many cells
        /// were activated.
        /// </summary>
        private int CreateLines(string nameRubric, GameObject[] lines)
        {
            var purchases = _iaPsData.IAPItems.Where(p => p.Uid.ToLower().StartsWith(nameRubric)).ToList();

            // Sorts ascending by total craft value, the sum of quantity times PriceInCraft. Two
            // wood at 5 and one metal at 10 add up to 20. Unknown items add nothing.
            purchases.Sort((x, y) =>
            {
                var sum1 = 0;
                var sum2 = 0;
                
                var things1 = x.ThingsForIAPBuy;
                var things2 = y.ThingsForIAPBuy;
            
                foreach (var thing in things1)
                {
                    var item = _itemsData.AllItems.FirstOrDefault(i => i.Uid == thing.Uid);

                    if (item is null) continue;

                    sum1 += thing.Quantity * item.PriceInCraft;
                }
                
                foreach (var thing in things2)
                {
                    var item = _itemsData.AllItems.FirstOrDefault(i => i.Uid == thing.Uid);

                    if (item is null) continue;

                    sum2 += thing.Quantity * item.PriceInCraft;
                }

                return sum1.CompareTo(sum2);
            });
            
            int allPurchases;
            // With no matching items, placeholder cells are sized from the line count using
            // integer division: 3 lines give 30/3 = 10 cells, 2 lines give 20/3 = 6.
            if(purchases.Count <= 0) allPurchases = (10 * lines.Length)/3;
            else allPurchases = purchases.Count;
            
            foreach (var line in lines)
            {
                line.SetActive(true);
            }

            for (int i = 0; i < allPurchases; i++)
            {
                _view.GetCellBuyByIndex(i).Activate();
            }

            // Each purchase fills the cell at its sorted position. The header and description are
            // localization keys built by adding the suffix "Name".
            foreach (var purchase in purchases)
            {
                var i = purchases.IndexOf(purchase);
                
                var cell = _view.GetCellBuyByIndex(i);
                
                cell.SetHeader(_localization.GetText(purchase.Header + "Name"));
                
                cell.CostTxt.text = GetPrice(purchase);
                
                cell.SetMainText(_localization.GetText(purchase.Description + "Name"));
                
                if (purchase.String.Contains("ламп")) cell.Background.SetImprovement("glass_blue");
                else cell.Background.SetImprovement("background_purple");
                
                cell.SetItems(purchase.ThingsForIAPBuy.Select(t => t.Uid));
                // Gem packs also show their gem quantity on the cell.
                if (purchase.IapType == IAPType.Gems) cell.SetQuantity(purchase.Gems);

                // Turns the cell red with its image shown when any linked good is unchecked;
                // FirstOrDefault followed by .Check needs every linked uid to exist in _myGoods.
                foreach (var onlyDataShowMarketItem in purchase.OnlyDataShopMarketItems)
                {
                    if (!_myGoods.FirstOrDefault(g => g.Uid == onlyDataShowMarketItem.Uid).Check)
                    {
                        cell.SetActiveImage(true);
                        cell.Background.SetImprovement("background_red");
                    }
                }
            }

            return allPurchases;
        }

        /// <summary>
        /// Maps an IAP's things to item entries. Things with no matching item become default
        /// entries, so the list keeps one entry per thing.
        /// </summary>
        private List<ItemEntry> GetLootBoxItems(string iapUid)
        {
            var iap = _iaPsData.IAPItems.First(i => i.Uid == iapUid);

            return iap.ThingsForIAPBuy.Select(t =>
            {
                var thingVar = _itemsData.AllItems.FirstOrDefault(m => m.Uid == t.Uid);
                
                if (thingVar == null) return new ItemEntry(default, default);
                return new ItemEntry(thingVar.Uid, t.Quantity);
            }).ToList();
        }

        /// <summary>
        /// Sometimes adds a bonus item to a lootbox result. The roll is 1..100 divided by 100, and
        /// only 0.01 to 0.05 pass, a 5 in 100 chance. The roll picks the RandomData entry whose
        /// probability range contains it.
        /// </summary>
        private void GenerateRandomThing(List<Item> items, List<int> quantity)
        {
            if (_data.RandomData == null) return;
            
            var rnd = new System.Random();
            
            var chanceToGenerate = (float)rnd.Next(1, 101) / 100;
            
            if (chanceToGenerate > 0.05f) return;
            
            var data = _data.RandomData.FirstOrDefault(t => 
                chanceToGenerate <= t.ProbabilityMax && 
                chanceToGenerate >= t.ProbabilityMin);
            
            if (data == null) return;
            
            items.Add(data.Item);
            quantity.Add(1);
            
            // Craft bonuses also add one random item that is not size S, not Rare, and has no drop
            // rate in the drop containers data.
            if (data.Item.TypeResource != TypeResource.Craft) return;
            
            var itemsNew = _itemsData.AllItems.Where(i => i.Size != TypeSize.S
                                                          && i.DropRate != TypeDropRate.Rare &&
                                                          _dropContainersData.GetDropRate(i.Uid) == default).ToList();
            
            items.Add(itemsNew[rnd.Next(0, itemsNew.Count)]);
            quantity.Add(1);
        }

        /// <summary>
        /// Consumables show the store's price string; every other model shows the localized dublon
        /// currency text followed by the dublon cost.
        /// </summary>
        private string GetPrice(IAPItem iap)
        {
            if (iap.Model == Purchasing.Model.Consumable)
            {
                return iap.String;
            }
            else
            {
                return  _localization.GetText(Currency.Dublon) +  iap.Dublons;
            }
        }
        
        /// <summary>
        /// A free superbox gives its pre-rolled items straight away through the item group signal
        /// and then returns to the free-content rubric.
        /// </summary>
        private void OnFreeSuperboxClick(string uid)
        {
            var lootbox = _iaPsData.IAPItems.First(m => m.Uid == uid);
            
            var items = _analytics.LootBox.PreLootboxPurching(lootbox.Uid);
             
            _addItemGroup.Invoke(items);
            
            OpenRubric(_localization[Rubric.ModernFreeBox]);
        }
        
        /// <summary>
        /// Starts a purchase for a good. The item and callback are stored first, and the view's
        /// canvas group is turned off while the purchase runs. A good with no item leads to the
        /// dublon popup.
        /// </summary>
        public void Buy(string marketUid, Action onSuccesful = default)
        {
            var goods = _myGoods.First(m => m.Uid == marketUid);

            _lastIap = goods.Item;
            _succesfulBuy = onSuccesful;
            
            _view.SetActiveCanvasGroup(false);

            if (goods.Item == default)
            {
                OnAppWall(goods.ResourceConditions.Resource.Dublon);
                return;
            }
            
            // Ad-bought items log the video start up front, before the model is checked.
            if (goods.Item.SaleType is SaleType.BoughtForAd) _analytics.Ad.PlayVideo((int)goods.Item.Dublons, "Магазин");
            
            switch (goods.Item.Model)
            {
                case Purchasing.Model.Consumable:
                  // The store's answer is handed back here; an ad-free one comes through SubscriptionComplete.
                  if (goods.Item.SaleType == SaleType.ADFree) _marketProxy.Buy(goods);
                  else _marketProxy.Buy(goods, response => OnBuyComplete(goods, false, response));
                  break;
                case Purchasing.Model.Dublon:
                  // Dublon-model goods are not sent through the market here; they finish at once
                  // as Purchased.
                  OnBuyComplete(goods, false, new Response(PurchaseResult.Purchased));
                  break;
                case Purchasing.Model.Ad:
                  // Ad goods with a dublon cost go through the dublon or video prompt; free ad
                  // goods are applied directly.
                  if (goods.Item.Dublons > 0) ForVideo(goods, IronSourceViewLog.Shop);
                  else SetGood(goods);
                  break;
            }
        }

        /// <summary>
        /// Rolls a lootbox's contents, may add a random bonus, and opens the lootbox window.
        /// Analytics are split by whether the box costs real money or dublons.
        /// </summary>
        private void OnLootboxClick(string marketUid)
        {
            var lootbox = _iaPsData.IAPItems.First(i => i.Uid == marketUid);
            
            if(lootbox.Model == Purchasing.Model.Consumable) _analytics.Game.RealLootbox(lootbox.Uid);
            else _analytics.Game.DublonsLootbox(lootbox.Uid);
            
            var items = _analytics.LootBox.PreLootboxPurching(lootbox.Uid);
            
            // Names are copied before GenerateRandomThing, so any bonus item is not in this list.
            var itemsNames = items.Items.Select(i => i.Uid).ToList();
            
            GenerateRandomThing(items.Items, items.Quantity);
            
            _transitions.LootboxWindow.Emit(new LootboxData(
                items.Items.Select(i => i.Uid).ToList(), 
                default, 
                default,
                items.Quantity, 
                default,
                itemsNames));
        }
        
        /// <summary>
        /// Returns the item uids followed by Gold and Lightning, always in that order at the end.
        /// </summary>
        private List<string> GetIconsForItems(List<ItemEntry> items)
        {
            var iconsList = items.Select(t => t.Uid).ToList();
        
            iconsList.Add(Name.Gold);
            iconsList.Add(Name.Lightning);

            return iconsList;
        }

        /// <summary>
        /// Handles a click on a purchase cell. The first branch runs when the last bought IAP is a
        /// gold-lightning pack and the good's uid lacks "round". That branch closes the popup
        /// whatever happens. Other goods must be checked to buy.
        /// </summary>
        public void OnCellClick(string marketUid)
        {                
            var good = _myGoods.FirstOrDefault(m => m.Uid == marketUid);
            
            if (good == null) return;

            if (_lastIap.IapType == IAPType.GoldLightning && !good.Item.Uid.Contains("round"))
            {
                if (!good.Check)
                {
                    if (good.ResourceConditions.ResourceType == ResourceType.Dublons)
                    {
                        // Unchecked dublon goods are bought with their random resource replaced by
                        // the current free amount, then data is saved and the mail counter
                        // refreshed.
                        var rep = _marketProxy.Buy(OneRandomResourcesTakeFromGood(good));
                        OnBuyComplete(good, false, rep);
                        _data.Save();
                        SetMailCounter();
                    }
                    else
                    {
                        // Unchecked goods of any other resource type are marked dead before being
                        // applied.
                        good.IsDead = true;
                        SetGood(good);
                    }
                }

                ClosePopup();
                return;
            }

            if (!good.Check) return;
            
            if (good.ResourceConditions.ResourceType == ResourceType.Dublons)
            {
                var resultWithDublons = _marketProxy.Buy(good);
                OnBuyComplete(good, false, resultWithDublons);
            }
            else
            {
                // Non-dublon purchases log the item and its dublon price when the item exists,
                // then show loading until the market responds.
                var item = _itemsData.AllItems.FirstOrDefault(i => i.Uid == good.Item.Uid);

                if (item is not null)
                {
                    _analytics.Buy.BuyItem("Shop",
                        new List<(string uid, int quantity)> { (item.Uid, item.PriceInDublons) });
                    _analytics.Buy.SpendResourceItemPopupShop(item.Uid, item.PriceInDublons);
                }
                
                _loading.Show();
                _marketProxy.Buy(good, response => OnBuyComplete(good, false, response));
            }
        }

        /// <summary>
        /// Writes the current free-resource amount into the good's random resource and makes it the
        /// replacement resource. The good is changed in place and returned.
        /// </summary>
        private Goods OneRandomResourcesTakeFromGood(Goods good)
        {
            good.ResourceConditions.Resource.ResourceRandom.Resource.Quantity = _randomFreeResources;
            good.ReplaceResource = good.ResourceConditions.Resource.ResourceRandom.Resource;

            return good;
        }
        #region DublonsWindows

        /// <summary>
        /// Offers dublons for a video. Yes starts a wall ad; No opens the premium window. The popup
        /// closes before either branch runs.
        /// </summary>
        private void OnAppWall(int dublons)
        {
            var res = _localization.GetText(MessageKeys.Windows.AdsSettingsTitle) + " " + dublons + " " + _localization.GetText(Currency.Dublon);
            _transitions.YesNo.Emit(new YesNoPopupManager.Data(res, Currency.Video, Currency.Dublon, (x) =>
            {
                ClosePopup();
                
                if (x)
                {
                    _analytics.Ad.PlayVideo(dublons, "Дублоны");
                    _advertiseManager.Show(IronSourceViewLog.Wall);
                }
                else
                {
                    _transitions.PremiumWindow.Emit();
                }
            }));
        }
        
        /// <summary>
        /// Logs a dublon purchase and runs the video-or-buy flow; a null good throws
        /// ArgumentNullException at once.
        /// </summary>
        private void ForFreeDublons(Goods goods)
        {
            _ = goods ?? throw new ArgumentNullException(nameof(goods));

            _analytics.Buy.BuyDublonsEvent(goods.Item.Uid, "Shop", goods.Uid, goods.Title);
            ForVideo(goods, IronSourceViewLog.Shop);
        }
        
        /// <summary>
        /// Compares the good's dublon cost with dublons owned. Cost 50 and 30 owned gives
        /// needDublon 20, so an ad prompt names 20 dublons. With enough dublons the market is
        /// charged, and completion only follows a Purchased result.
        /// </summary>
        private void ForVideo(Goods goods, string place)
        {
            var dublon = (int)_player.ItemsCount(Uids.Dublon);
            var itemDublon = (int)goods.Item.Dublons;
            var needDublon = itemDublon - dublon;
            if (needDublon <= 0)
            {
                var resultPurchasing = _marketProxy.Buy(goods);

                if (resultPurchasing.Result == PurchaseResult.Purchased) OnBuyComplete(goods, false, new Response(resultPurchasing.Result));
            }
            else
            {
                var str = _localization.GetText(MessageKeys.Windows.AdsCommandWatchAd) + " " + needDublon + " " + _localization.GetText(Currency.Dublon) +
                          " " + _localization.GetText(MessageKeys.Windows.AdsCommandWatchAdToolkit);
                
                _transitions.YesNo.Emit(new YesNoPopupManager.Data(str, MessageKeys.Windows.AdsCommandSeeAd,
                    MessageKeys.Windows.AdsCommandDontSeeAd, yes =>
                    {
                        if (yes) OnVideoOk(goods, place);
                        
                        ClosePopup();
                    }));
            }
        }

        /// <summary>
        /// Plays a rewarded ad for a good. Result handles a single ad result and removes itself
        /// from OnResult in both branches, so later ads do not trigger this good again.
        /// </summary>
        private void OnVideoOk(Goods goods, string place)
        {
            _transitions.YesNo.Close();
            var str = _localization.GetText(MessageKeys.Windows.AdsCompletion);
        
            if (_advertiseManager.IsReady)
            {
                if(place == IronSourceViewLog.Shop) _analytics.Ad.PlayVideo((int)goods.Item.Dublons, "Магазин");
                _ = _advertiseManager.ShowAwaiter(place);

                void Result(Advertising.Enums.Result result)
                {
                    // Any result other than CompleteError goes to OnVideoComplete, which still
                    // ignores everything but Complete.
                    if (result != Advertising.Enums.Result.CompleteError)
                    {
                        _advertiseManager.OnResult -= Result;
            
                        OnVideoComplete(result, goods);
                    }
                    else
                    {
                        _advertiseManager.OnResult -= Result;
            
                        ClosePopup();
                        _transitions.YesNo.Emit(new YesNoPopupManager.Data(
                            Acme.Locale.MessageKeys.Windows.AdsCommandNoIntent, 
                            Acme.Locale.MessageKeys.Windows.AcceptCommand, 
                            null, 
                            (x) =>
                            {
                                ClosePopup();

                                _indexFreeButton = 0;
                                _indexOfferButton = 0;
                                _indexMailButton = 0;
                            }));
                    }
                }
            
                _advertiseManager.OnResult += Result;
            }
            else
            {
                _transitions.YesNo.Emit(new YesNoPopupManager.Data(
                    Acme.Locale.MessageKeys.Windows.AdsCommandNoAd, 
                    Acme.Locale.MessageKeys.Windows.AcceptCommand, 
                    null, 
                    (x) =>
                    {
                        ClosePopup();
                        
                        _indexFreeButton = 0;
                        _indexOfferButton = 0;
                        _indexMailButton = 0;
                    }));
                // With no ad ready, the player sees a no-ad popup and the ad manager's error is
                // shown as well.
                _advertiseManager.ShowError();
            }
        }
        #endregion
        
        /// <summary>
        /// Runs only on a Complete result. It shows the ad named by the good's title when one is
        /// ready; otherwise it shows a no-ad popup, and titles containing "Wall" also open the
        /// premium window.
        /// </summary>
        private void OnVideoComplete(Advertising.Enums.Result result, Goods goods)
        {
            if (result != Advertising.Enums.Result.Complete) return;
            
            if (_advertiseManager.IsReady)
            {
                _advertiseManager.Show(goods.Title);
            }
            else
            {
                _transitions.YesNo.Emit(new YesNoPopupManager.Data(Acme.Locale.MessageKeys.Windows.AdsCommandNoAd, Acme.Locale.MessageKeys.Windows.AcceptCommand, null, x =>
                {
                    if(goods.Title.Contains("Wall"))_transitions.PremiumWindow.Emit();
                    
                    _transitions.YesNo.Close();
                }));
                _advertiseManager.ShowError();
            }
        }
        
        /// <summary>
        /// Handles subscription results from the market. Only ad-free items are processed, wrapped
        /// in a new shop Goods and completed with isAdvertiseDisable true.
        /// </summary>
        private void OnSubscriptionComplete(Subscription subscription, Response response)
        {
            var iap = GetIapItem(subscription.ProductId);

            if (!(iap?.SaleType == SaleType.ADFree)) return;
            OnBuyComplete(new Goods(_localization[Rubric.ModernShop],
                    new List<IShopItem> { iap }, default, new ResourceWithConditions(), false),
                true, response);
        }
        
        /// <summary>
        /// Ends every purchase flow. Ad removal is applied first when asked. A Purchased or
        /// Restored result then picks rewards, notifies the player, starts timers, routes items to
        /// mail and saves. Pending, failed and unavailable results each get their own handling. The
        /// user-variable event and mail counter refresh run at the end for every result.
        /// </summary>
        private void OnBuyComplete(Goods goods, bool isAdvertiseDisable, Response response)
        {
            if (isAdvertiseDisable)
            {
                if (response.Result is PurchaseResult.Purchased or PurchaseResult.Restored)
                {
                    _analytics.DisableAd.Disable();
                    _transitions.YesNo.Close();
                    _data.DisableAdvertise();
                }
            }
            
            if (response.Result is PurchaseResult.Purchased or PurchaseResult.Restored)
            {
                var itemsForAdd = new ItemsForAdd();
                
                // Reward type is chosen by checks in order: "Subscribe", "Superbox", Gems type,
                // AutoSale type, then everything else. A uid holding both words is treated as a
                // subscription.
                if (goods.Item.Uid.Contains("Subscribe"))
                {
                    _analytics.Buy.BuySubscribeEvent("Shop", goods.Uid, goods.Title);
                    itemsForAdd = _mailManager.Purchase(goods);
                }
                else if (goods.Item.Uid.Contains("Superbox"))
                {
                    var items = GetLootBoxItems(goods.Item.Uid);

                    itemsForAdd = new ItemsForAdd(items);
                
                    var subTitle = goods.Item.Uid.Contains("Wall") ? "Вознаграждение за просмотр видео" : "Из магазина";
                    
                    // Superboxes bought through ads ("Wall") add their Money reward to the dublon
                    // statistic instead of the purchase analytics.
                    if (goods.Item.Uid.Contains("Wall") && itemsForAdd.Items.Any(i => i.TypeResource == TypeResource.Money))
                    {
                        _statisticsAdd.Add(Uids.Dublon, itemsForAdd.Items
                            .FirstOrDefault(i => i.TypeResource == TypeResource.Money).Amount);
                    }
                    
                    if(!goods.Item.Uid.Contains("Wall") && goods.Item.IapType != IAPType.Other) _analytics.LootBox.PurchaseLootBoxEvent("Shop", itemsForAdd);
                    
                    // The window image depends on the uid prefix: Free, Superbox, or anything
                    // else. At most 7 items are shown, so 9 rewards show 7.
                    _transitions.SuperBoxWindow.Emit(new SuperboxManagerBase.SuperboxWindowValue(items,
                        goods.Item.Uid.StartsWith("Free") ? "superbox_free" : goods.Item.Uid.StartsWith("Superbox") ? "superbox_large_glass" :"superbox_large_new",
                        subTitle, itemsForAdd.Items.Count > 7 ? 7 : itemsForAdd.Items.Count, 0.4f, default, goods.Item.Uid.StartsWith("Free")));
                }
                else if(goods.Item.IapType == IAPType.Gems)
                {
                    _analytics.Buy.BuyGoods("Shop",
                        new List<(string uid, int quantity, float price)>
                            { (goods.Item.Gems.Uid, (int) goods.Item.Gems.Quantity, goods.Item.Dublons) });
                    
                    _analytics.Buy.SpendDublons((int)goods.Item.Dublons);
                    
                    itemsForAdd = new ItemsForAdd(goods.Item.Gems);;
                }
                else if (goods.Item.IapType == IAPType.AutoSale)
                {
                    _analytics.Buy.BuyOffer(goods.Item.Uid);
                    
                    // The quantity is set on the shared BuyThingsData entry itself, so that entry
                    // keeps the last quantity written.
                    itemsForAdd = new ItemsForAdd(goods.Item.ThingsForIAPBuy.Select(i =>
                    {
                        var item = _data.BuyThingsData.First(t => t.Uid == i.Uid);

                        item.SetQuantity((int)i.Quantity);
                        
                        return item;
                    }));
                    
                    var iap = GetIapItem(goods.Item.Uid);

                    // Without a matching IAP item the method returns here, skipping notification,
                    // timers, the save and the mail counter.
                    if (iap is null) return;
                    
                    // Auto-sale rewards get the IAP's auto-delete time in seconds as their date
                    // before going to mail.
                    itemsForAdd.SetDate((int)iap.TimeAutoDelete.TotalSeconds);
                    
                    itemsForAdd = _mailManager.Purchase(itemsForAdd);
                }
                else
                {
                    itemsForAdd = new ItemsForAdd(goods.Item.ThingsForIAPBuy.Select(i =>
                    {
                        var item = _data.BuyThingsData.First(t => t.Uid == i.Uid);
                    
                        item.SetQuantity((int)i.Quantity);

                        return item;
                    }));
                    
                    _analytics.Buy.BuyGoods("Shop", itemsForAdd);
                    _analytics.Buy.SpendDublons((int)goods.Item.Dublons);
                }

                if (!isAdvertiseDisable)
                {
                    // A caller's success callback replaces the purchase-done popup. Superboxes get
                    // no popup because their window is already open.
                    if (_succesfulBuy is not null)
                    {
                        _succesfulBuy.Invoke();
                    }
                    else
                    {
                        if (!goods.Item.Uid.Contains("Superbox"))
                        {
                            if (goods.Item.String.Contains("Subscribe"))_transitions.PurchaseDone.Emit(new Goods("Броня"));
                            else _transitions.PurchaseDone.Emit(goods);
                        }
                    }
                }

                if (StepToFinishedWindow.StepFinished < 1 && goods.Item.Uid.Contains("Starter")) StepToFinishedWindow.StepFinished = 2;
                
                itemsForAdd.Goods = goods;
                
                // Timed goods types go to mail with a date. Auto-sale uses the blocking timer's
                // sale time. Other types read goods.Data as whole minutes: "30" gives a
                // 1800-second timer when doubled revivals or experience are bought while no timer
                // runs.
                if (Types.GoodsTypes.Contains(goods.Uid))
                {
                    _analytics.GameMoment.BuyInApp(goods.Uid);
                    
                    if (goods.Uid == Types.AutoSale)
                    {
                        _blockingTimers.SetTimerBeforeAutoSale(_data.GoodSale);
                        
                        itemsForAdd.SetDate((int)_blockingTimers.SaleTime);
                        
                        _blockingTimers.SetTimerBeforeAutoSale(_data.GoodSale);
                    }
                    else
                    {
                        itemsForAdd.SetDate(int.Parse(goods.Data));
                        if ((goods.Uid == Types.DoubledRevivals || goods.Uid == Types.DoubledExperience) && !_blockingTimers.IsTimersWork)
                        {
                            _blockingTimers.SetTimerBeforeBuy(new TimerData(goods.Uid, int.Parse(goods.Data), TimeSpan.FromSeconds((double)(int.Parse(goods.Data) * 60)), DateTime.UtcNow));
                            itemsForAdd.SetDate(_blockingTimers.TimerUntilEnd(goods.Uid));
                        }
                    }
                    
                    _mailManager.Purchase(itemsForAdd);
                }
                else
                {
                    // The offer analytics below run unless the good's text is empty; null text
                    // still counts.
                    if (goods.Text == null || goods.Text.Length != 0)
                    {
                        if (goods.Uid == TimeOfferType.WoodOffer || goods.Uid == TimeOfferType.MetalOffer)
                        {
                            _analytics.GameMoment.BuyInApp(
                                $"OfferDateTime59800Wood{(goods.Uid == TimeOfferType.WoodOffer ? "Royal" : "Metal")}");
                            _analytics.GameMoment.BuyInApp(
                                $"OfferDateTime29900{(goods.Uid == TimeOfferType.WoodOffer ? "Wood" : "Metal")}");
                        }
                    }

                    itemsForAdd.Group = false;
                    
                    // Store orders with an order id reset the date to 0 and attach the id before
                    // going to mail.
                    if (response.IDGoogleOrder != null)
                    {
                        itemsForAdd.SetDate(0);
                        itemsForAdd.SetId(response.IDGoogleOrder);
                    }
                    
                    _mailManager.Purchase(itemsForAdd);
                }
                
                _data.Save();
            }
            else if (response.Result is PurchaseResult.Pending)
            {
                _transitions.YesNo.Emit(new YesNoPopupManager.Data(MessageKeys.Windows.AdsCommandWaitingPay, MessageKeys.Windows.AcceptCommand, default, x => _transitions.YesNo.Close()));
            }
            else if (response.Result is PurchaseResult.Failed or PurchaseResult.NotInitialized)
            {
                _analytics.RealPayment.PaymentErrorEvent(goods.Uid, response);
            }
            else if (response.Result is PurchaseResult.PurchasingUnavailable)
            {  
                _transitions.OnPurchasingUnavailable();
            }

            _analytics.Game.SetUserVariablesEvent();
            SetMailCounter();
        }

        /// <summary>
        /// Sets the free-dublon amount: the default constant when the player's country contains one
        /// of three names, otherwise the other constant. That amount is added to statistics and
        /// analytics.
        /// </summary>
        private void AddDublonsOnGameOver(Goods obj, bool disableAdvertise)
        {
            _randomFreeResources = ConstGame.RandomFreeResources;

            if (!_player.Address.Country.Contains("United States") && !_player.Address.Country.Contains("Japan") && !_player.Address.Country.Contains(" Korea"))
            {
                _randomFreeResources = ConstGame.RandomFreeResourcesOther;
            }
            
            _statisticsAdd.Add(Uids.Dublon, _randomFreeResources);
            
            _analytics.My.AddResourceItemEvent("Витрина", Types.Dublon, _randomFreeResources);
            _analytics.Game.LearnMoreEvent(Types.Dublon);
        }

        /// <summary>
        /// Moves dublon entries and their quantities into a new ItemsForAdd and removes them from
        /// data. Items [wood, dublon] with quantities [5, 20] return [dublon]/[20] and leave
        /// [wood]/[5].
        /// </summary>
        private ItemsForAdd RemoveDublonsFromData(ItemsForAdd data)
        {
            var itemThings = new ItemsForAdd();
            
            foreach (var item in data.Items)
            {
                if (item.Uid == Uids.Dublon)
                {
                    itemThings.Items.Add(item);
                    itemThings.Quantity.Add(data.Quantity[data.Items.IndexOf(item)]);
                }
            }
            
            foreach (var item in itemThings.Items)
            {
                data.Items.Remove(item);
                data.Quantity.Remove(itemThings.Quantity[itemThings.Items.IndexOf(item)]);
            }

            return itemThings;
        }
        
        /// <summary>
        /// Splits dublons off, passes them with the original grouping to the ad-reward counter, and
        /// registers On with the mail manager to run with the purchase-mail ad count.
        /// </summary>
        public void AddItems(ItemsForAdd data)
        {
            var items = RemoveDublonsFromData(data);

            items.Group = data.Group;

            _advertise.AddDublonCount(() =>
            {
                _analytics.AdCount.AddLearnMoreCount();
            }, items);
            
            void On()
            {
                var item = data.Items.FirstOrDefault(x => x.Uid == Uids.Dublon);
                
                if (item is null) return;
                
                AddDublonsOnGameOver(new Goods(_localization.GetText(Rubric.ModernShop), new List<IShopItem> { new IAPItem(Uids.FreeResource, SaleType.Free, item) }, default, new ResourceWithConditions(), false), true);
                _analytics.Game.LearnMoreEvent(data.Goods.Uid);
            }

            _mailManager.SetWithAdvertise(_analytics.AdCount.PurchaseMailAdCount, On);
        }
        
        private void OnBuyFail()
        {
            _transitions.YesNo.YesButton.OnClick = ClosePopup;
            _transitions.YesNo.Show();
        }

        /// <summary>
        /// Removes every signal handler Listen added, so a later Attach does not run any handler
        /// twice.
        /// </summary>
        public void Unlisten()
        {
            _addItemGroup.Remove(OnAppWall);
            _dublonSignals.AddDublonsClick.Remove(ForFreeDublons);
            _advertiseManager.Result -= OnVideoComplete;
            _advertiseManager.SomethingCount -= OnVideoOk;
            _marketProxy.SubscriptionComplete -= OnSubscriptionComplete;
            _timeOfferEnd.Clear -= OnTimeOfferEnd;
        }
        
        /// <summary>
        /// Creates a tab and cell container for each regular rubric in the reverse of _types order,
        /// leaving out shop, mailbox and free box.
        /// </summary>
        private void CreateRubrics()
        {
            foreach (var data in _types.Values.Where(data => data.Uid != Rubric.ModernShop && data.Uid != Rubric.ModernMailbox && data.Uid != Rubric.ModernFreeBox).Reverse())
            {
                _view.AddTypeShop(data.Uid);
                data.Create(_view.GetParentCell(data.Uid));
            }
        }

        /// <summary>
        /// Sets the red mark on the named rubric; only the mailbox with untouched elements gets it,
        /// and any other name clears it.
        /// </summary>
        private void SetRubricImprovements(string name)
        {
            _view.SetRedMarkOnRubric(name, name == Rubric.ModernMailbox && _mailManager.UntouchedElements > 0);
        }

        private void SetMailCounter()
        {
            _view.SetMailCounter(_mailManager.UntouchedElements);
        }
        
        private void OnPremiumClick()
        {
            _transitions.PremiumWindow.Emit();
        }

        /// <summary>
        /// Banners send free packs to the free box, event sales and offers to the offer rubric, and
        /// dublon videos to the funded box window.
        /// </summary>
        private void OnBannerClick(ModernShopBannerType type)
        {
            if(type == ModernShopBannerType.FreePack) OnRubricClick(Rubric.ModernFreeBox);
            else if(type is ModernShopBannerType.EventSale or ModernShopBannerType.Offer) OnRubricClick(Rubric.EventOfferCell);
            else if(type == ModernShopBannerType.DublonVideo) _transitions.FundedBox.Emit();
        }
        
        private void DestroyRubrics()
        {
            foreach (var type in _types.Where(type => type.Value.Uid != Rubric.ModernShop && type.Value.Uid != Rubric.ModernMailbox && type.Value.Uid != Rubric.ModernFreeBox))
            {
                type.Value.Destroy();
            }
        }
        
        /// <summary>
        /// Picks an icon id. Gold-lightning packs come first, then the item's own image with two
        /// special cases, then substrings of the IAP string in order. A string with both
        /// "Lightning" and "Gold" gets the lightning pack. A null uid returns null.
        /// </summary>
        public string GetIcon(string marketUid)
        {
            if (marketUid == null) return default;

            var good = _myGoods.FirstOrDefault(m => m.Uid == marketUid);
            var iap = good.Item;

            if (iap.IapType == IAPType.GoldLightning)
            {
                return "pack_lightning_gold";
            }
            
            if (iap.Item != default)
            {
                if (iap.Item.Uid == Name.Dublons) return "dublons1";
                if (iap.Item.Uid == Name.Bonfire) return "text_addshow";
                return iap.Item.GetImageId(iap.Item.Uid);
            }

            if (iap.String != default)
            {
                if (iap.String.Contains("Subscribe")) return "remove_ad";
                if (iap.String.Contains("Lightning")) return "pack_lightning";
                if (iap.String.Contains("Gold")) return "pack_gold";
                if (iap.String.Contains("Random")) return "superbox_random";
            }
            
            return default;
        }
        
        /// <summary>
        /// Total quantity across an IAP's things; First throws when the uid is unknown.
        /// </summary>
        public int GetQuantity(string marketUid)
        {
            var model = _iaPsData.IAPItems.First(m => m.Uid == marketUid);
            
            return model.ThingsForIAPBuy.Sum(t => t.Quantity);
        }
        
        /// <summary>
        /// Returns null instead of throwing when no IAP matches, so callers check the result.
        /// </summary>
        public IAPItem GetIapItem(string marketUid)
        {
            return _iaPsData.IAPItems.FirstOrDefault(m => m.Uid == marketUid);
        }

        public List<ModernShopView.Thing> GetRewards(string marketUid)
        {
            var things = new List<ModernShopView.Thing>();

            var items = _iaPsData.IAPItems.First(m => m.Uid == marketUid);
            
            return things;
        }

        /// <summary>
        /// Free goods show the localized free text, goods with no dublon price show the store
        /// string, and the rest show the dublon cost cut to an integer, so 49.9 shows "49".
        /// </summary>
        public string GetCost(string marketUid)
        {
            var good = _myGoods.First(m => m.Uid == marketUid);
            var iap = _iaPsData.IAPItems.First(m => m.Uid == marketUid);
            
            if(good.Item.SaleType == SaleType.Free) return _localization.GetText(Currency.Free);
            if(good.Item.Dublons == default) return iap.String;

            return "" + (int)good.Item.Dublons;
        }
        
        /// <summary>
        /// Free-resource and reserve goods get fixed headers before the IAP lookup, so they need no
        /// matching IAP item.
        /// </summary>
        public string GetHeader(string marketUid)
        {
            var good = _myGoods.First(m => m.Uid == marketUid);
            
            if(good.Item.Uid == Purchases.FreeResource.ToString()) return "FreeResource";
            if(good.Item.Uid == "Reserve") return "Reserve";
            
            var iap = _iaPsData.IAPItems.First(m => m.Uid == marketUid);
            
            return iap.Header;
        }
        
        public string GetMainText(string marketUid)
        {
            var good = _myGoods.First(m => m.Uid == marketUid);
            
            if(good.Item.Uid == Purchases.FreeResource.ToString()) return "Random";
            if(good.Item.Uid == "Reserve") return Name.Random;
            
            var iap = _iaPsData.IAPItems.First(m => m.Uid == marketUid);

            return iap.Description;
        }

        /// <summary>
        /// Replaces the active offers. Null becomes empty, timers of offers whose Id is gone are
        /// marked inactive, and every current offer's timer is marked active.
        /// </summary>
        public void SetActiveTimeOffers(List<DefaultNamespace.TimeOffers.TimeOffer> activeOffers)
        {
            activeOffers ??= new List<DefaultNamespace.TimeOffers.TimeOffer>();

            var oldValue = _activeOffers.Where(o => activeOffers.All(i => o?.Id != i?.Id)).ToList();
            
            var currentValue = activeOffers.ToList();
            
            foreach (var timer in oldValue) _blockingTimers.NotActiveTimer(timer?.Id);
            foreach (var timer in currentValue) _blockingTimers.SetActiveTimer(timer?.Id);

            _activeOffers = activeOffers;
        }
        
        /// <summary>
        /// Fills offer cells by position. Null offers or offers whose timer has run out are removed
        /// from the helper and their timer data deleted. The loop stops entirely at a null offer or
        /// one with no IAP item.
        /// </summary>
        private void CreateOffersRubric()
        {
            _view.DeactivateOfferCells();

            for (int i = 0; i < _activeOffers.Count; i++)
            {
                var offer = _activeOffers[i];
                
                if (offer == null || (int)_blockingTimers.TimerUntilEnd(offer.Id) <= 0)
                {
                    var iap = GetIapItem(offer?.Id);

                    if (iap == null || offer == null) break;
                    
                    _timeOfferHelper.ActiveTimeOfferHelper.Remove(iap);
                    _blockingTimers.DeleteTimerBuyData(iap.Uid);
                    continue;
                }
                
                // Each visible cell gets a day timer built from the seconds left on the offer.
                _offersCells[i].Root.SetActive(true);
                _offersCells[i].Initialize(new DayTimerModel((int)_blockingTimers.TimerUntilEnd(offer.Id)), default, _mailManager.CountDayAdForPurchase, Rubric.EventOfferCell,
                    null, offer.Id);
            }
        }

        /// <summary>
        /// Returns the first non-auto-sale IAP uid whose things include the item, or null when none
        /// does.
        /// </summary>
        public string FindIAPForItem(string item) => _iaPsData.IAPItems.FirstOrDefault(m => !m.Uid.Contains("AutoSale") && m.ThingsForIAPBuy is not null && m.ThingsForIAPBuy.Any(t => t.Uid == item))?.Uid;        
    }
}
