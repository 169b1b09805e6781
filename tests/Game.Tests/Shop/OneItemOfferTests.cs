/*
 * Adds a shop product priced "0.99" and opens the one-item offer window through the windows
 * controller. It checks that the buy text reads "$0.99" and that tapping the buy button closes the
 * offer. The database's JSON is kept and written back in finally, so the added product does not
 * reach other tests.
 */
using System.Linq;
using Acme.Gui.Controllers;
using Acme.Market;
using DefaultNamespace.TimeOffers.OneItemOffers;
using Start;
using UnityEngine;
using UnityEngine.UI;
using Survival.Widgets.UI.Button;
using Xunit;

namespace Game.Tests.Shop
{
    public class OneItemOfferTests
    {
        [Fact]
        public void TheOneItemOfferShowsTheStorePriceAndClosesOnBuy()
        {
            EngineLoop.Reset();
            PlayerPrefs.DeleteAll();
            var host = new Host();
            host.Load("GameScene");
            var scene = host.Context.Container;
            var iaps = scene.Resolve<IAPsDataBase>();
            var kept = JsonUtility.ToJson(iaps);
            try
            {
                iaps.Items.Add(new IAPItem { Uid = "offer.wood", Type = IAPsType.Shop, Price = "0.99" });
                var offer = scene.Resolve<OneItemOfferManager>();
                var view = scene.Resolve<OneItemOfferWindow>();

                scene.Resolve<WindowsController>().Open<OneItemOfferManager, OneItemOfferManager.OneItemOfferValue>(new OneItemOfferManager.OneItemOfferValue { Item = "offer.wood" });
                // Texts are found by name, inactive ones included; Single fails if the name is
                // missing or appears twice.
                Assert.Equal("$0.99", view.GetComponentsInChildren<Text>(true).Single(t => t.name == "_buyButtonText").text);

                // The buy button is found the same way, by its name among all buttons in the
                // window.
                Taps.Tap(view.GetComponentsInChildren<UISimpleButton>(true).Single(b => b.name == "_buyButton"));
                Assert.False(offer.IsShown);
            }
            finally
            {
                JsonUtility.FromJsonOverwrite(kept, iaps);
            }
        }
    }
}
