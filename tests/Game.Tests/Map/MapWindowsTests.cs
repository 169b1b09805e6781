/*
 * Tests the energy window on the map. The constructor loads GameScene, runs two frames and backs
 * out of the offline popup. Click taps a private button by reflection and then runs five frames so
 * the result settles. The test lowers energy by 70, opens the window through OpenSignal before
 * each click, and checks three outcomes. These are a video reward when an ad is loaded, nothing
 * when none is, and a purchase for dublons.
 */
using System.Reflection;
using Acme.Gui.Signals;
using Advertising.Enums;
using DefaultNamespace;
using Dublons.Signals;
using GoogleMobileAds.Api;
using Start;
using Survival.Controllers;
using Survival.Islands.View.Windows.MapWindows.AddEnergy;
using Survival.Scales;
using Survival.Scales.DataBase;
using Survival.Scales.Interfaces;
using Survival.Widgets.UI.Button;
using UnityEngine;
using Xunit;
using Zenject;

namespace Game.Tests.Map
{
    public class MapWindowsTests
    {
        private readonly Host _host = new Host();
        private readonly DiContainer _container;

        public MapWindowsTests()
        {
            EngineLoop.Reset();
            _host.Load("GameScene");
            _container = _host.Context.Container;
            // The world comes up offline: the player backs out of the download's no-internet popup first.
            for (var i = 0; i < 2; i++)
                EngineLoop.Frame();
            // The back action closes the popup that the two frames brought up, before any test
            // opens its own window.
            _container.Resolve<OnBack>().Invoke();
        }

        private static void Click(object view, string button)
        {
            // The button field is looked up on the view's runtime type, so it must be declared on
            // that class itself.
            Taps.Tap((UISimpleButton)view.GetType().GetField(button, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view));
            for (var i = 0; i < 5; i++)
                EngineLoop.Frame();
        }

        [Fact]
        public void TheEnergyWindowGivesEnergyForAWatchedVideoNoneWithoutAnAdAndSellsItForDublons()
        {
            var energy = _container.Resolve<ICharacteristicManager>().GetCharacteristic("Energy");
            energy.Change(new ChangesData { Type = EffectType.down, Value = 70 });
            var open = new OpenSignal<AddEnergyManager>(_container);
            var view = _container.Resolve<AddEnergyView>();

            // One ad is loaded: the first video gives a boost, the second finds none.
            TestAds.Fill = true;
            // Fill is switched off right after the preload, so any later load attempt comes back
            // empty.
            _container.Resolve<AdvertiseShow>().Preload(AdvertiseType.Video);
            TestAds.Fill = false;
            // The window is opened again before each click, since a click may close it.
            open.Fire();
            Click(view, "_videoButton");
            Assert.Equal(50, energy.Value);
            open.Fire();
            Click(view, "_videoButton");
            Assert.Equal(50, energy.Value);

            // 30 Donat dublons are given for the purchase.
            _container.Resolve<DublonSignals>().GiveDublons(UI.MoneyType.Donat, 30);
            open.Fire();
            Click(view, "_moneyButton");
            // The purchase raises energy from 50 to 70 and costs 25 of the 30 dublons, leaving 5.
            Assert.Equal((70, 5), (energy.Value, _container.Resolve<PlayerManager>().GetPlayerJson().Dublon));
            Assert.False(_container.Resolve<AddEnergyManager>().IsShown);
        }
    }
}
