/*
 * Tests that the market proxy, built by the container from a one-item IAP database and a store
 * client, fails an unpaid purchase, delivers the item's goods for a paid one, and fails a repeat
 * purchase.
 */
using Acme.Billing.Client;
using Acme.Market;
using Acme.Merchant;
using Plugins.Extensions.Acme.Market.Controllers;
using UnityEngine;
using Xunit;
using Zenject;

namespace Game.Tests.Acme
{
    public class MarketTests
    {
        [Fact]
        public void APurchaseGoesThroughOnlyWhenTheStoreAnswersPaid()
        {
            var iaps = ScriptableObject.CreateInstance<IAPsDataBase>();
            iaps.Items.Add(new IAPItem { Uid = "coins_small", Type = IAPsType.Shop, Price = "0.99", Rewards = { new Valuable { Type = ValuableType.Dublons, Amount = 50 } } });
            var store = new StoreClient();
            var container = new DiContainer();
            container.Bind<IAPsDataBase>().FromInstance(iaps).AsSingle();
            container.Bind<StoreClient>().FromInstance(store).AsSingle();
            container.Bind<MarketProxy>().AsSingle();
            var market = container.Resolve<MarketProxy>();

            Response answer = null;
            market.Buy("coins_small", (goods, response) => answer = response);
            // The callback must run before Buy returns, since answer is read straight after the
            // call and would otherwise still be null.
            Assert.False(answer.Success);
            Assert.Equal(ResponseType.Unsuccess, answer.Result);
            Assert.Equal("0.99", market.GetFormattedPrice("coins_small"));

            // The third Buy below fails again, so a paid mark from SetPaid is expected to serve
            // one purchase only.
            store.SetPaid("coins_small");
            Goods bought = null;
            market.Buy("coins_small", (goods, response) => { answer = response; bought = goods; });
            Assert.True(answer.Success);
            Assert.Equal(50, bought.Rewards[0].Amount);

            market.Buy("coins_small", (goods, response) => answer = response);
            Assert.False(answer.Success);
        }
    }
}
