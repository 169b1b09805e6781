using System.Linq;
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
        public void GoodsPricedInDublonsAreBoughtFromThePlayersGoldAndRefusedWithoutIt()
        {
            EngineLoop.Reset();
            PlayerPrefs.DeleteAll();
            var host = new Host();
            host.Load("GameScene");
            var scene = host.Context.Container;
            var databases = new[] { scene.Resolve<Items>(), Items.Instance };
            var kept = databases.Select(JsonUtility.ToJson).ToArray();
            foreach (var items in databases)
                JsonUtility.FromJsonOverwrite("{\"_list\":[{\"_uid\":\"wood\",\"StackSize\":20}]}", items);
            var iaps = scene.Resolve<IAPsDataBase>();
            var data = scene.Resolve<ModernShopData>();
            var iap = new IAPItem { Uid = "shop.wood", Model = Purchasing.Model.Ad, ValueData = new IAPItem.PriceData { Value = 50 } };
            iap.Rewards.Add(new Valuable { Type = ValuableType.Item, Name = "wood", Amount = 5 });
            iaps.Items.Add(iap);
            data.BuyThingsData.Add(new ItemForAdd("wood"));
            try
            {
                var player = scene.Resolve<PlayerManager>();
                var mail = scene.Resolve<MailManager>();
                var shop = scene.Resolve<ModernShopManager>();
                var bought = 0;
                player.AddGold(60, false, true);

                shop.Buy("shop.wood", () => bought++);
                Assert.Equal((1, 10L), (bought, player.ItemsCount(DefaultNamespace.Uids.Dublon)));
                Assert.Equal(("wood", 5), mail.GetAll().Select(m => (m.Item, m.Quantity)).Single());

                shop.Buy("shop.wood", () => bought++);
                Assert.Equal((1, 10L), (bought, player.ItemsCount(DefaultNamespace.Uids.Dublon)));
                Assert.Single(mail.GetAll());
            }
            finally
            {
                iaps.Items.Remove(iap);
                data.BuyThingsData.RemoveAll(t => t.Uid == "wood");
                for (var i = 0; i < databases.Length; i++)
                    JsonUtility.FromJsonOverwrite(kept[i], databases[i]);
            }
        }
    }
}
