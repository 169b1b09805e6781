/*
 * Loads the game scene once to reach the IAP database and add two products: one of the ad model
 * priced 50 and one consumable store product. A second load lets the shop read them. The items
 * databases are overwritten with a single stackable wood and the shop's buy list gets wood; all of
 * this is restored in finally, because these assets outlive the test. Buying with dublons takes
 * the price from the player's gold and mails the goods, and the store product pays out only once
 * marked paid.
 */
using System.Linq;
using Acme.Billing.Client;
using Acme.Market;
using Acme.Merchant;
using DefaultNamespace.ModernShop;
using DefaultNamespace.ModernShop.Mail;
using Start;
using Survival.Controllers;
using Things.Models;
using UnityEngine;
using Xunit;

namespace Game.Tests.Shop
{
    public class ModernShopTests
    {
        [Fact]
        public void GoodsPricedInDublonsAreBoughtFromThePlayersGoldAndStoreGoodsOnlyWhenPaid()
        {
            EngineLoop.Reset();
            PlayerPrefs.DeleteAll();
            var host = new Host();
            host.Load("GameScene");
            var iaps = host.Context.Container.Resolve<IAPsDataBase>();
            var iap = new IAPItem { Uid = "shop.wood", Model = Purchasing.Model.Ad, ValueData = new IAPItem.PriceData { Value = 50 } };
            iap.Rewards.Add(new Valuable { Type = ValuableType.Item, Name = "wood", Amount = 5 });
            var storeIap = new IAPItem { Uid = "shop.planks", Model = Purchasing.Model.Consumable, Price = "0.99" };
            storeIap.Rewards.Add(new Valuable { Type = ValuableType.Item, Name = "wood", Amount = 3 });
            iaps.Items.Add(iap);
            iaps.Items.Add(storeIap);
            // The offers take the shop as the scene loads: its goods are those of that load.
            host.Load("GameScene");
            var scene = host.Context.Container;
            // The scene's items database and the static Items.Instance are both overwritten, so
            // both have their JSON kept first for finally to write back.
            var databases = new[] { scene.Resolve<Items>(), Items.Instance };
            var kept = databases.Select(JsonUtility.ToJson).ToArray();
            foreach (var items in databases)
                JsonUtility.FromJsonOverwrite("{\"_list\":[{\"_uid\":\"wood\",\"StackSize\":20}]}", items);
            var data = scene.Resolve<ModernShopData>();
            data.BuyThingsData.Add(new ItemForAdd("wood"));
            try
            {
                var player = scene.Resolve<PlayerManager>();
                var mail = scene.Resolve<MailManager>();
                var shop = scene.Resolve<ModernShopManager>();
                var bought = 0;
                // With 60 in hand, the first buy takes 50 and leaves 10. That is below the 50
                // price, so the second buy does nothing and mails nothing.
                player.AddGold(60, false, true);

                shop.Buy("shop.wood", () => bought++);
                Assert.Equal((1, 10L), (bought, player.ItemsCount(DefaultNamespace.Uids.Dublon)));
                Assert.Equal(("wood", 5), mail.GetMessages().Select(m => (m.Item, m.Quantity)).Single());

                shop.Buy("shop.wood", () => bought++);
                Assert.Equal((1, 10L), (bought, player.ItemsCount(DefaultNamespace.Uids.Dublon)));
                Assert.Single(mail.GetMessages());

                // The store product's callback does not run until the store client is told the
                // product is paid.
                shop.Buy("shop.planks", () => bought++);
                Assert.Equal(1, bought);
                scene.Resolve<StoreClient>().SetPaid("shop.planks");
                shop.Buy("shop.planks", () => bought++);
                Assert.Equal(2, bought);
                // The mail stacks a new message of the same thing with those before it: 5 + 3, in one message.
                Assert.Equal(new[] { 8 }, mail.GetMessages().Select(m => m.Quantity));
            }
            finally
            {
                // Runs even when an assertion fails: it removes the added products and buy entry
                // and writes back the items JSON.
                iaps.Items.Remove(iap);
                iaps.Items.Remove(storeIap);
                data.BuyThingsData.RemoveAll(t => t.Uid == "wood");
                for (var i = 0; i < databases.Length; i++)
                    JsonUtility.FromJsonOverwrite(kept[i], databases[i]);
            }
        }
    }
}
