/*
 * Turns a loot box product into the data its buy and open windows show, and opens those windows.
 * GetData looks the box up by product uid and lists its possible items by the product's first
 * reward name. It then builds Kinds and Icons lists that match Items index by index. BuyLootBox
 * passes that data to LootboxBuyManager, and TakeLootBox opens a box held in a mail message.
 */
using System.Collections.Generic;
using Acme.Gui.Controllers;
using Acme.Gui.Interfaces;
using Acme.Localization.Controllers;
using Acme.Market;
using DefaultNamespace.ModernShop.Mail;
using ModernShop.LootBox;
using ModernShop.LootBox.Data;
using Things.Enums;

namespace DefaultNamespace.AdvancedShop.AdvancedShopWorker
{
    public class AdvancedShopLootBoxesBuyer
    {
        private readonly WindowsController _windows;
        private readonly LootBoxes _lootBoxes;
        private readonly AdvancedShopHelper _helper;
        private readonly MailManager _mailManager;
        private readonly Things.Models.Items _itemsData;
        private readonly LootboxBuyManager _lootboxBuyManager;
        private readonly LocalizationManager _localization;

        /// <summary>
        /// Closes any open pop-up before the buy window opens.
        /// </summary>
        public void BuyLootBox(string marketUid)
        {
            LootboxData data = GetData(marketUid);
            _windows.Close<IPopUp>();
            _lootboxBuyManager.Open(data);
        }

        /// <summary>
        /// Passes the index to the buy manager's random opening, and leaves open pop-ups as they
        /// are.
        /// </summary>
        public void BuyLootBox(string marketUid, int index)
        {
            LootboxData data = GetData(marketUid);
            _lootboxBuyManager.OpenRandomly(data, index);
        }

        private LootboxData GetData(string marketUid)
        {
            List<LootBoxModel.LootBoxItemEntry> items = GetLootBoxItems(marketUid);
            List<ThingClass> kinds = GetKinds(items);

            // The box is looked up by uid once for Source and again for OpenAmount. Source is the
            // small icon of the box's RequiredItemToOpen, and OpenAmount copies its AmountForOpen.
            var lootbox = new LootboxData()
            {
                Title = _localization["LootBoxes.Btn.BuyConfirm.Title"],
                Items = items,
                KindsLabels = kinds,
                Icons = GetIconsForItems(items),
                IapUid = marketUid,
                Source = _itemsData.GetThing(GetLootBox(marketUid).RequiredItemToOpen).SmallIcon,
                OpenAmount = GetLootBox(marketUid).AmountForOpen,
                IapItem = _helper.GetIapItem(marketUid)
            };

            return lootbox;
        }

        private List<LootBoxModel.LootBoxItemEntry> GetLootBoxItems(string iapUid)
        {
            LootBoxModel lootbox = _lootBoxes.GetIapUid(iapUid);
            IAPItem iap = _helper.GetIapItem(iapUid);
            // Possible items are requested with the name of the product's first reward.
            return lootbox.LongGetPossibleItems(iap.Rewards[0].Name);
        }

        private LootBoxModel GetLootBox(string iapUid)
        {
            return _lootBoxes.GetIapUid(iapUid);
        }

        /// <summary>
        /// Adds one kind per entry in the same order, so kinds[i] belongs to items[i].
        /// </summary>
        private List<ThingClass> GetKinds(List<LootBoxModel.LootBoxItemEntry> items)
        {
            var kinds = new List<ThingClass>();

            foreach (LootBoxModel.LootBoxItemEntry item in items)
            {
                kinds.Add(_itemsData.GetThing(item.ItemId).Kind);
            }

            return kinds;
        }

        /// <summary>
        /// Adds one icon per entry in the same order, so icons[i] belongs to items[i].
        /// </summary>
        private List<string> GetIconsForItems(List<LootBoxModel.LootBoxItemEntry> items)
        {
            var icons = new List<string>();

            foreach (LootBoxModel.LootBoxItemEntry item in items)
            {
                icons.Add(_itemsData.GetThing(item.ItemId).Icon);
            }

            return icons;
        }

        /// <summary>
        /// Opens the buy flow of the box of that kind (its product is named after it).
        /// </summary>
        public void Buy(BoxType type) => BuyLootBox(type.ToString());

        /// <summary>
        /// A message holding a bought box opens it (the box's window, with the box's things), and leaves the mail;
        /// false for any other message.
        /// </summary>
        public bool TakeLootBox(MailMessage message, int index, bool randomly, System.Action<bool> onTake)
        {
            // Only a message placed as "lootbox" whose item names a known box product goes on. Any
            // other message returns false and changes nothing.
            if (message.Placement != "lootbox" || _lootBoxes.GetIapUid(message.Item) == null)
                return false;

            // The box window opens before the box is removed from the mail, and then onTake
            // receives true.
            _windows.Open<LootboxManager, LootboxData>(GetData(message.Item));
            _mailManager.RemoveLootBox(message.Item);
            onTake?.Invoke(true);
            return true;
        }
    }
}
