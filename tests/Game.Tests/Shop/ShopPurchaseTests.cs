/*
 * Checks that buying an in-app pack through the shop buyer delivers nothing until the store client
 * reports that pack as paid. A fresh container holds the product database, the store client and
 * the signal classes the buyer uses. The test listens on the item-group and dublon signals to
 * record what is handed out. The first Buy, with the store unpaid, must give no items, no dublons
 * and no answer; after SetPaid the same call must give the item reward, the dublon reward and one
 * successful response.
 */
using System.Collections.Generic;
using Acme.Billing.Client;
using Acme.Market;
using Acme.Merchant;
using DefaultNamespace.AdvancedShop.AdvancedShopWorker;
using DefaultNamespace.ModernShop.Mail;
using Dublons.Signals;
using Plugins.Extensions.Acme.Market.Controllers;
using Survival.Controllers;
using Survival.Signals;
using UnityEngine;
using Xunit;
using Zenject;

namespace Game.Tests.Shop
{
    public class ShopPurchaseTests
    {
        [Fact]
        public void APurchaseGivesTheGoodsOnlyWhenTheStoreAnswersPaid()
        {
            // Shared inventory setup from the inventory tests runs before the container is built
            // and before anything is resolved.
            Inventory.InventoryTests.Database();
            var iaps = ScriptableObject.CreateInstance<IAPsDataBase>();
            // The pack carries two rewards, an item (5 wood) and dublons (30), so one purchase
            // checks both delivery paths.
            iaps.Items.Add(new IAPItem
            {
                Uid = "pack.wood",
                Rewards = new List<Valuable>
                {
                    new Valuable { Type = ValuableType.Item, Name = "wood", Amount = 5 },
                    new Valuable { Type = ValuableType.Dublons, Amount = 30 }
                }
            });
            var store = new StoreClient();
            var container = new DiContainer();
            container.Bind<IAPsDataBase>().FromInstance(iaps);
            container.Bind<StoreClient>().FromInstance(store);
            // Every class is bound AsSingle, so the buyer fires on the same signal instances the
            // test listens to below.
            container.Bind<MarketProxy>().AsSingle();
            container.Bind<MailManager>().AsSingle();
            container.Bind<AddItemGroup>().AsSingle();
            container.Bind<Getted>().AsSingle();
            container.Bind<DublonSignals>().AsSingle();
            container.Bind<AdvancedShopBuyer>().AsSingle();
            var buyer = container.Resolve<AdvancedShopBuyer>();

            var given = new List<ItemsForAdd>();
            var dublons = 0;
            var answers = new List<Response>();
            container.Resolve<AddItemGroup>().Listen(group => given.Add(group));
            container.Resolve<DublonSignals>().OnGetted.Listen(operation => dublons += operation.Amount);

            // With the pack unpaid, Buy must not call the answer callback at all: not even a
            // failed response is expected.
            buyer.Buy("pack.wood", answers.Add, "shop");
            Assert.Empty(given);
            Assert.Equal(0, dublons);
            Assert.Empty(answers);

            store.SetPaid("pack.wood");
            buyer.Buy("pack.wood", answers.Add, "shop");
            // The item reward arrives as one group, whose Items and Quantity lists hold wood and 5
            // at the same index.
            var group = Assert.Single(given);
            Assert.Equal("wood", group.Items[0].Uid.ToString());
            Assert.Equal(5, group.Quantity[0]);
            Assert.Equal(30, dublons);
            Assert.True(Assert.Single(answers).Success);
        }
    }
}
