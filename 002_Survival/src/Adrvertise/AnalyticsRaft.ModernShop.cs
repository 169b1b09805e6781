/*
 * Reports shop, purchase, loot box and ad-disabling events through SendEvent, each as a name with
 * name and value pairs. The group properties all return this object, so Buy.BuyItem and
 * Ad.PlayVideo reach the same tracker. It also counts learn-more ads in memory and, for a loot box
 * purchase, reads what the product grants from the injected IAP database.
 */
using System.Collections.Generic;
using System.Linq;
using Acme.Market;
using Survival.Controllers;
using Zenject;

namespace Adrvertise
{
    /// <summary>
    /// The modern shop's events, under the groups it names them by (ads, buys, the game, loot boxes...): each
    /// group is this tracker.
    /// </summary>
    public partial class AnalyticsRaft
    {
        /// <summary>
        /// Optional for Zenject; without it PreLootboxPurching returns an empty set.
        /// </summary>
        [Inject(Optional = true)] private IAPsDataBase _iaps;

        public AnalyticsRaft Ad => this;
        public AnalyticsRaft AdCount => this;
        public AnalyticsRaft Buy => this;
        public AnalyticsRaft DisableAd => this;
        public AnalyticsRaft Game => this;
        public AnalyticsRaft GameMoment => this;
        public AnalyticsRaft LootBox => this;
        public AnalyticsRaft My => this;
        public AnalyticsRaft RealPayment => this;

        public void PlayVideo(int dublons, string place) => SendEvent("play_video", ("dublons", dublons), ("place", place));

        /// <summary>
        /// The ads counted for learning more, which a purchase's mail shows.
        /// </summary>
        public int PurchaseMailAdCount { get; private set; }

        /// <summary>
        /// Counted in memory, one per call.
        /// </summary>
        public void AddLearnMoreCount() => PurchaseMailAdCount++;

        /// <summary>
        /// One string of uid:quantity pairs joined by commas: ("wood", 3) and ("stone", 1) give
        /// "wood:3,stone:1".
        /// </summary>
        public void BuyItem(string place, List<(string uid, int quantity)> items) =>
            SendEvent("buy_item", ("place", place), ("items", string.Join(",", items.Select(i => i.uid + ":" + i.quantity))));

        public void SpendResourceItemPopupShop(string uid, int price) => SendEvent("spend_resource_item", ("uid", uid), ("price", price));

        public void BuyDublonsEvent(string uid, string place, string goods, string title) =>
            SendEvent("buy_dublons", ("uid", uid), ("place", place), ("goods", goods), ("title", title));

        public void BuySubscribeEvent(string place, string goods, string title) => SendEvent("buy_subscribe", ("place", place), ("goods", goods), ("title", title));

        /// <summary>
        /// Each good becomes uid:quantity:price and the goods are comma-joined: ("gem", 2, 5f)
        /// gives "gem:2:5".
        /// </summary>
        public void BuyGoods(string place, List<(string uid, int quantity, float price)> goods) =>
            SendEvent("buy_goods", ("place", place), ("goods", string.Join(",", goods.Select(g => g.uid + ":" + g.quantity + ":" + g.price))));

        /// <summary>
        /// Pairs each item with the entry of items.Quantity at the same index and a price of 0, so
        /// an item "axe" with quantity 1 gives "axe:1:0".
        /// </summary>
        public void BuyGoods(string place, ItemsForAdd items) =>
            BuyGoods(place, items.Items.Select((item, i) => ((string)item.Uid, items.Quantity[i], 0f)).ToList());

        public void SpendDublons(int dublons) => SendEvent("spend_dublons", ("dublons", dublons));

        public void BuyOffer(string uid) => SendEvent("buy_offer", ("uid", uid));

        public void Disable() => SendEvent("disable_ad");

        public void RealLootbox(string uid) => SendEvent("lootbox_real", ("uid", uid));

        public void DublonsLootbox(string uid) => SendEvent("lootbox_dublons", ("uid", uid));

        public void SetUserVariablesEvent() => SendEvent("user_variables");

        public void LearnMoreEvent(string uid) => SendEvent("learn_more", ("uid", uid));

        public void BuyInApp(string uid) => SendEvent("buy_in_app", ("uid", uid));

        /// <summary>
        /// The response's Result is sent as result.
        /// </summary>
        public void PaymentErrorEvent(string uid, Response response) => SendEvent("payment_error", ("uid", uid), ("result", response.Result));

        public void AddResourceItemEvent(string place, string uid, int quantity) => SendEvent("add_resource_item", ("place", place), ("uid", uid), ("quantity", quantity));

        /// <summary>
        /// Sent as buy_goods, the same event as BuyGoods.
        /// </summary>
        public void PurchaseLootBoxEvent(string place, ItemsForAdd items) => BuyGoods(place, items);

        /// <summary>
        /// What the loot box of this product holds (its things, each with its count), told as it is bought.
        /// </summary>
        public ItemsForAdd PreLootboxPurching(string uid)
        {
            SendEvent("lootbox_purchasing", ("uid", uid));
            // Having no database, no market entry for the uid or no thing list all give an empty
            // list instead of null.
            return new ItemsForAdd(_iaps?.GetMarketUid(uid)?.ThingsForIAPBuy ?? new List<ItemForAdd>());
        }
    }
}
