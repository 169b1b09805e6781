/*
 * Checks the time-offer window flow in a loaded game scene. An offer saved as active at the
 * current time makes its icon button open the offer window. An unpaid buy leaves the window open,
 * and the close button hides it. The scene is loaded twice: the first load supplies the clock and
 * the data service to save the offer through, and the second load reads that saved offer.
 */
using System.Linq;
using Acme.Cloud.DataService.Interfaces;
using DefaultNamespace.TimeOffers;
using Spreadsheets.Time;
using Start;
using Survival.Widgets.UI.Button;
using UnityEngine;
using Xunit;

namespace Game.Tests.Shop
{
    public class TimeOfferTests
    {
        [Fact]
        public void ARunningTimeOfferOpensFromItsButtonStaysOnAnUnpaidBuyAndCloses()
        {
            EngineLoop.Reset();
            PlayerPrefs.DeleteAll();
            var host = new Host();
            host.Load("GameScene");
            // The time comes from the scene's own provider, so ActivateTime matches the clock the
            // offer is checked against; with Duration 600000 the offer is still running for the
            // whole test.
            var now = host.Context.Container.Resolve<BaseTimeProvider>().GetTime();
            host.Context.Container.Resolve<IDataService>().Save("time.offers.save.active",
                "{\"Offers\":[{\"ShopUid\":\"offer.time\",\"Duration\":600000,\"ActivateTime\":" + now + "}]}");
            var prefab = Resources.Load<GameObject>("TimeOffers/Window/TimeOfferWindow");
            // The component is added to the prefab if missing, so the window opened from it can be
            // cast to TimeOfferWindow below.
            if (prefab.GetComponent<TimeOfferWindow>() == null) prefab.AddComponent<TimeOfferWindow>();
            host.Load("GameScene");
            var scene = host.Context.Container;
            // The graphics data maps the offer's shop uid to its window name; it is set after the
            // second load, on that scene's instance.
            JsonUtility.FromJsonOverwrite("{\"_data\":[{\"ShopUid\":\"offer.time\",\"WindowName\":\"TimeOfferWindow\"}]}", scene.Resolve<TimeOffersGraphics>());

            Taps.Tap(scene.Resolve<TimeOfferIconPanel>().GetComponentsInChildren<TimeOfferButton>(true).Single(b => b.Uid == "offer.time"));
            // The window the manager opened last is taken to be the offer window.
            var window = (TimeOfferWindow)GameWindowManager.Instance.Opened.Last();
            Assert.True(window.IsShown);
            Assert.Equal("offer.time", window.Offer.ShopUid);

            // No payment is set up, so the buy does not go through and the window must stay shown.
            Taps.Tap(window.GetComponentsInChildren<UISimpleButton>(true).Single(b => b.name == "_buyButton"));
            Assert.True(window.IsShown);

            Taps.Tap(window.GetComponentsInChildren<UISimpleButton>(true).Single(b => b.name == "_closeButton"));
            Assert.False(window.IsShown);
        }
    }
}
