/*
 * Opens a bought loot box. It draws weighted random slots from the box's table, adds them to the
 * inventory, mails them, saves the stacks to player prefs, shows the drop and then hands back to
 * the buy manager for the same product. Open stores the box and builds a fresh no-repeat tracker
 * for its tier. Every draw goes through GetRandom, which weighs only the items the tracker doesn't
 * block and then blocks the drawn item for a few draws. Chance and All are read in step by index,
 * so they must share their order, and Chance must not be longer than All.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Acme.Gui;
using Acme.Gui.Abstractions;
using Acme.Gui.Interfaces;
using Acme.Gui.Signals;
using DefaultNamespace.AdvancedShop.AdvancedShopPurchasePopup;
using DefaultNamespace.AdvancedShop.AdvancedShopWorker;
using DefaultNamespace.ModernShop.Mail;
using DefaultNamespace.Survival.GameOver;
using Acme.Localization;
using Acme.Localization.Controllers;
using ModernShop.LootBox.Data;
using UnityEngine;
using Other.StringSupport;
using Random = System.Random;

namespace ModernShop.LootBox
{
    public class LootboxManager : AbstractWindowManager, IOpen<LootboxData>
    {
        /// <summary>
        /// Caps how many later draws a drawn item can stay blocked, whatever the box asks for.
        /// </summary>
        private const int MaxCountWithoutRepeat = 5;
        
        private readonly LootboxWindow _lootboxWindow;
        private readonly OnBack _onBack;
        private readonly Transitions _transitions;
        private readonly MailManager _mailManager;
        
        private LootboxData _data;
        /// <summary>
        /// Keyed by the box tier as text. Open and InitRandom replace the whole map with one
        /// tracker for the current tier, so only that key exists.
        /// </summary>
        private Dictionary<string, RandomIgnore> _randomize;
        
        public override void Listen()
        {
            base.Listen();
            _onBack.OnComplete += OnClose;
            _lootboxWindow.Listen(OnOpen, OnClose);
        }

        public void Open(LootboxData data)
        {
            if(data == null)
                return ;
            _data = data;
            _lootboxWindow.SetBox(data);
            _randomize = new Dictionary<string, RandomIgnore>
            {
                [_data.Tier.ToString()] = GetIgnore()
            };
            Show();
        }
        
        /// <summary>
        /// Resets the tracker without reopening the box; it needs _data from an earlier Open.
        /// </summary>
        public void InitRandom()
        {
            _randomize = new Dictionary<string, RandomIgnore>
            {
                [_data.Tier.ToString()] = GetIgnore()
            };    
        }

        private void OnClose()
        {
            Hide();
        }

        /// <summary>
        /// One draw is certain. Then 14 rolls of 0 to 99 each add a draw when the roll is 90 or
        /// more, which is a one in ten chance, so on average 1.4 extra draws.
        /// </summary>
        private void OnOpen()
        {
            Hide();
            var random = GetRandom(_randomize[_data.Tier.ToString()]);
            var item = _data.All[random];
            var prise = new HashSet<int>();

            lock (this)
            {
                // A drawn item stacks onto the entry with the same name and the box's tier;
                // otherwise a new entry is added.
                var found = Inventory.Current.Find(i => string.Compare(i.Item, item.Item) == 0 && i.Tier == _data.Tier);

                if (found == null)
                    Inventory.Current.Add(new InventorItem(item.Item, item.ItemQuantity.Current));
                else
                    found.Quantity += item.ItemQuantity.Current;
                prise.Add(random);

                for (int i = 0; i < 14; i++)
                {
                    var random1 = _data.Randomize.Next(100);

                    if (random1 >= 90)
                    {
                        random = GetRandom(_randomize[_data.Tier.ToString()]);
                        item = _data.All[random];
                        found = Inventory.Current.Find(x => string.Compare(x.Item, item.Item) == 0 && x.Tier == _data.Tier);

                        if (found == null)
                        {
                            // When this slot was already drawn in this opening and no matching
                            // stack exists, coins are added in place of the item.
                            var pickedItem =
                                new InventorItem(prise.Contains(random) ? ItemNames.COINS : item.Item,
                                    item.ItemQuantity.Current);
                            
                            Inventory.Current.Add(pickedItem);
                        }
                        else
                            found.Quantity += item.ItemQuantity.Current;

                        // Only the extra draws check for the impulse item; drawing it lowers the
                        // hole count in the game over hooks data.
                        if (string.Compare(item.Item, CollectableItemsNames.IMPULSE) == 0)
                            OnGameOverHooksController.BuyHooksDataNames.DecreaseCount(NeedBuyItemName.ItemName.HOLE);
                        
                        // prise is a set of slot indexes, so a slot drawn twice appears once in
                        // the mail and the drop, even though its quantity was added twice.
                        prise.Add(random);
                    }
                }
            }

            // Mail is sent only when a mail manager is present; saving, showing the drop and the
            // handoff always run.
            if (_mailManager != null)
                if (prise.Count > 0) SendMail(prise);
            Save();

            EndOpen(prise);
            
            // Without the tutorial key in player prefs, the tutorial is told about the last drawn
            // item.
            if (!PlayerPrefs.HasKey(FbConst.Tutorial))
                OnGameEvent.SendTutorialAddItem(_data.All[random].Item, _data.Tier);

            // Only the last drawn item is reported to the shop manager.
            AdvancedShopManager.AddItem(new SpendItem() { itemName =  item.Item, quantity = item.ItemQuantity.Current });

            // Control returns to the buy window for this box's product id.
            _transitions.LootBoxBuyManager.Invoke(_data.IapUid);
        }
        
        private void SendMail(IEnumerable<int> prise)
        {
            foreach (var container in prise)
            {
                // One message is sent per distinct slot, using the formatted item name and the
                // slot's ItemCount value.
                var lootbox = _data.All[container];
                var message = new MailMessage(StringExtension.FormatName(lootbox.Item), lootbox.ItemCount,
                    lootbox.Item);
                _mailManager.Add(message);
            }
        }

        /// <summary>
        /// A thing drawn is not drawn again for the box's count without repeat (at most MaxCountWithoutRepeat).
        /// </summary>
        private RandomIgnore GetIgnore()
        {
            // Every distinct item name in the table starts unblocked at zero, and duplicate names
            // share one counter. A box count of 8 is capped to 5.
            return new RandomIgnore
            {
                CountWithoutRepeat = Math.Min(_data.CountWithoutRepeat, MaxCountWithoutRepeat),
                Items = _data.All.Select(x => x.Item).Distinct().ToDictionary(x => x, x => 0)
            };
        }
        
        private int GetTotalChance(RandomIgnore ignore)
        {
            // Sums the weights of the slots whose item isn't blocked; for example, weights 50, 30
            // and 20 with the second blocked give 70.
            var chance = 0;
            for (var i = 0; i < _data.Chance.Count; i++)
                if (!ignore.Contains(_data.All[i].Item))
                    chance += _data.Chance[i];
            UnityEngine.Debug.Log(chance);
            return chance;
        }

        private int GetRandom(RandomIgnore ignore)
        {
            // The generator is created on first use and kept on the box data, so all draws for
            // that box share one sequence.
            if (_data.Randomize == null)
                _data.Randomize = new Random();
            var total = GetTotalChance(ignore);
            // Next(total) returns 0 to total minus 1, and a total of zero returns 0.
            return TryGetItem(_data.Randomize.Next(total), ignore);
        }
        
        private int TryGetItem(int random, RandomIgnore ignore)
        {
            for (var i = 0; i < _data.Chance.Count; i++)
            {
                if (ignore.Contains(_data.All[i].Item))
                    continue;

                // Subtracts each unblocked weight and stops at the first slot that leaves zero or
                // less. With unblocked weights 50 and 20, a roll of 50 gives 50 − 50 = 0, so the
                // first slot covers rolls 0 to 50 and the second covers 51 to 69.
                if ((random -= _data.Chance[i]) > 0)
                    continue;

                // The pick is blocked first and then every count steps down once, including the
                // pick's own. With a limit of 5 it stays blocked for the next 4 draws, and with a
                // limit of 1 it is never blocked.
                AddInRandom(_data.All[i].Item);

                return i;
            }

            // Reached only when no unblocked slot took the roll, for example when every item is
            // blocked; the last slot is then returned without blocking anything.
            return _data.Chance.Count - 1;
        }

        private void AddInRandom(string name)
        {
            _randomize[_data.Tier.ToString()].Add(name);
            _randomize[_data.Tier.ToString()].CountDown();
        }

        private void EndOpen(IEnumerable<int> prise)
        {
            // Lists each distinct drawn slot with its current quantity, shows the list in the
            // window and then has the window close its elements.
            var result = new SimpleDropItemsBody()
            {
                Items = new List<Data.Item>()
            };

            foreach (var pos in prise)
            {
                var item = _data.All[pos];

                result.Items.Add(new Data.Item(item.Item, item.ItemQuantity.Current));
            }

            _lootboxWindow.SetDropItems(result);
            _lootboxWindow.OnCloseElements();
        }

        private void OnBuy()
        {
            BuyWithoutReward();

            void BuyWithoutReward()
            {
                _lootboxWindow.Open("+" + LocalizationKeys.LOOTBOX_1_WAS_BOUGHT);
            }
        }

        public class Transitions
        {
            public readonly OpenSignal<LootboxBuyManager, string> LootBoxBuyManager;
            public readonly OpenSignal<AdvancedShopPurchasePopupManager, AdvancedShopPurchasePopupValue> PurchasePopup;
        }

        /// <summary>
        /// Keeps what the boxes gave (each stack's quantity by item and tier).
        /// </summary>
        private void Save()
        {
            // One key per name and tier, so stacks sharing both overwrite each other and the last
            // one written wins.
            foreach (var item in Inventory.Current.Storage)
                PlayerPrefs.SetInt($"lootbox.inventory.{item.Item}.{item.Tier}", item.Quantity);
        }

        /// <summary>
        /// The box's drop: a thing and how many.
        /// </summary>
        public static class Data
        {
            public class Item
            {
                public string Name;
                public int Quantity;

                public Item(string name, int quantity)
                {
                    Name = name;
                    Quantity = quantity;
                }
            }
        }
    }
}
