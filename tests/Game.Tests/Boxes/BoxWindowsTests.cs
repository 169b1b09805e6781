/*
 * Tests the box windows in a loaded GameScene: the main, army, dublon chest and lottery boxes, and
 * a station's upgrade for dublons. Each test fakes the prefab's buttons and fills data assets with
 * JsonUtility. It then opens a window by signal, presses a button and checks the dublons, the
 * backpack's quantities and which windows are open. Ads are filled only inside LoadAnAd, so every
 * other request finds none.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Acme.Gui.Controllers;
using Acme.Gui.Signals;
using Advertising.Enums;
using DefaultNamespace;
using DropContainers.Models;
using DropContainers.Resource;
using GoogleMobileAds.Api;
using Start;
using Containers.Models;
using Survival.Components;
using Survival.Controllers;
using Survival.Models;
using Things.Models;
using Survival.Drag.PlayerBackpacks;
using Survival.Views.UIView;
using Survival.Widgets.UI.Button;
using Survival.Windows;
using UnityEngine;
using Xunit;
using Zenject;

namespace Game.Tests.Boxes
{
    public class BoxWindowsTests
    {
        private readonly DiContainer _scene;

        /// <summary>
        /// xUnit makes a new instance per test, so each one starts from a reset EngineLoop, a new
        /// GameScene with an empty bag, and the item database set up again.
        /// </summary>
        public BoxWindowsTests()
        {
            EngineLoop.Reset();
            var host = new Host();
            host.Load("GameScene");
            Inventory.AddItemsTests.EmptyBag(host.Context.Container);
            _scene = host.Context.Container;
            Inventory.InventoryTests.Database();
        }

        // A view's buttons, as its prefab holds them.
        private void Buttons<TView>(string field, int count)
        {
            // Each button gets its own new GameObject, and the array replaces the one the view's
            // prefab would hold, so count has to be what the view uses: the dublon chest takes
            // two.
            var buttons = Enumerable.Range(0, count).Select(_ => new GameObject().AddComponent<UISimpleButton>()).ToArray();
            typeof(TView).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(_scene.Resolve<TView>(), buttons);
        }

        /// <summary>
        /// Only the given ad type is preloaded with Fill on: the main box needs an interstitial,
        /// while the army box and the dublon chest need a video.
        /// </summary>
        private void LoadAnAd(AdvertiseType type)
        {
            try
            {
                TestAds.Fill = true;
                _scene.Resolve<AdvertiseShow>().Preload(type);
            }
            finally
            {
                TestAds.Fill = false;
            }
        }

        [Fact]
        public void TheMainBoxGivesItsPrizeForAWatchedAdOnlyAndShowsItInThePrizeWindow()
        {
            Buttons<UIMainBoxOpenView>("_close", 1);
            Buttons<UIMainBoxPrizeOpen>("_closeButtons", 1);
            var box = new Container { Uid = "box" };
            box.FillStorage(new List<ItemForAdd> { new ItemForAdd("wood", 3) });
            var backpack = _scene.Resolve<PlayerBackpacksManager>().GetLargeBackpack().Cells;
            var view = _scene.Resolve<UIMainBoxOpenView>();
            new OpenSignal<MainBoxOpenManager, Container>(_scene).Fire(box);

            // No ad is ready: nothing is given.
            view.ButtonVideo.onClick.Invoke();
            Assert.Equal(0, backpack.Sum(c => c.Quantity));

            LoadAnAd(AdvertiseType.Interstitial);
            view.ButtonVideo.onClick.Invoke();
            Assert.Equal(3, backpack.Sum(c => c.Quantity));
            var prize = _scene.Resolve<WindowsController>().Current;
            Assert.IsType<MainBoxPrizeOpenManager>(prize);
            Assert.Equal("wood", _scene.Resolve<UIMainBoxPrizeOpen>().TextName.text);
        }

        [Fact]
        public void TheArmyBoxOpensAPrizeOfItsContainerOnceARewardedVideoHasPlayed()
        {
            Buttons<UIArmyBoxOpenView>("_close", 1);
            // One drop entry of stone with Chance 1 and Min and Max both 2, so the prize is
            // exactly two stones: the backpack sum of 2 and the text "2" below.
            JsonUtility.FromJsonOverwrite("{\"_containers\":[{\"Uid\":\"army\",\"TypeDropContainer\":2,\"Content\":{\"DropByTypes\":" +
                "[{\"Items\":[{\"Name\":\"stone\",\"Chance\":1,\"Min\":2,\"Max\":2}]}]}}]}", _scene.Resolve<DropContainersData>());
            var backpack = _scene.Resolve<PlayerBackpacksManager>().GetLargeBackpack().Cells;
            var view = _scene.Resolve<UIArmyBoxOpenView>();
            new OpenSignal<ArmyBoxOpenManager>(_scene).Fire();

            // No ad is ready: the video waits and nothing is given.
            view.AdButton.onClick.Invoke();
            Assert.Equal(0, backpack.Sum(c => c.Quantity));

            LoadAnAd(AdvertiseType.Video);
            // Loading the video alone plays the waiting request and gives the prize, with no
            // second click.
            Assert.Equal(2, backpack.Sum(c => c.Quantity));
            Assert.Equal("2", view.OpenPrizeText.text);

            // The close button takes the window off.
            var windows = _scene.Resolve<WindowsController>();
            Assert.True(windows.HasOpen<ArmyBoxOpenManager>());
            view.CloseButton.onClick.Invoke();
            Assert.False(windows.HasOpen<ArmyBoxOpenManager>());
        }

        [Fact]
        public void TheDublonChestGivesTheSlidersFuelForAWatchedVideoAndRemovesItsContainer()
        {
            Buttons<UIDublonChestOpenView>("_close", 2);
            var view = _scene.Resolve<UIDublonChestOpenView>();
            ((UnityEngine.UI.Slider)typeof(UIDublonChestOpenView).GetField("_slider", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view)).maxValue = 5;
            var removed = 0;
            _scene.Resolve<Survival.Signals.RemoveDropContainer>().Listen(() => removed++);
            // A current container is set so the chest has one to remove; the RemoveDropContainer
            // listener counts that removal.
            _scene.Resolve<DropContainers.DropContainerManager>().CurrentContainer = new Container { Uid = "chest" };
            new OpenSignal<DublonChestOpenManager>(_scene).Fire();
            var hud = _scene.Resolve<UIHudControlsPanel>();

            // No video is ready: it waits and nothing is given.
            Taps.Tap(view.AdvertisementButton);
            Assert.Equal((0, 0), (hud.Fuel, removed));

            LoadAnAd(AdvertiseType.Video);
            // One video gives the fuel, removes the container once and closes the chest's window.
            Assert.Equal((5, 1), (hud.Fuel, removed));
            Assert.False(_scene.Resolve<WindowsController>().HasOpen<DublonChestOpenManager>());
        }

        [Fact]
        public void TheLotteryBoxShowsItsFirstPrizeAtOnceAndGivesTheNextForItsPriceInDublons()
        {
            Buttons<UILotteryBoxWindow>("_close", 1);
            Buttons<UIMainBoxPrizeOpen>("_closeButtons", 1);
            // Items sets stack sizes for wood and stone, the lottery container lists wood (Min 3)
            // then stone (Min 2), and BoxSettings gives the lottery one cost of 5 dublons.
            JsonUtility.FromJsonOverwrite("{\"_list\":[{\"_uid\":\"wood\",\"StackSize\":20},{\"_uid\":\"stone\",\"StackSize\":10}]}", _scene.Resolve<Things.Models.Items>());
            JsonUtility.FromJsonOverwrite("{\"_containers\":[{\"Uid\":\"lottery\",\"TypeDropContainer\":5,\"Content\":{\"DropByTypes\":" +
                "[{\"Items\":[{\"Name\":\"wood\",\"Min\":3},{\"Name\":\"stone\",\"Min\":2}]}]}}]}", _scene.Resolve<DropContainersData>());
            JsonUtility.FromJsonOverwrite("{\"_settings\":[{\"Uid\":\"lottery\",\"Costs\":[5]}]}", _scene.Resolve<global::Boxes.BoxSettings>());
            var player = _scene.Resolve<PlayerManager>().GetPlayerJson();
            var backpack = _scene.Resolve<PlayerBackpacksManager>().GetLargeBackpack().Cells;
            new OpenSignal<LotteryBoxWindowManager>(_scene).Fire();
            // The first prize, wood, is shown as soon as the window opens, without any payment.
            Assert.Equal("wood", _scene.Resolve<UIMainBoxPrizeOpen>().TextName.text);

            player.Dublon = 5;
            _scene.Resolve<UILotteryBoxWindow>().ButtonDublon.onClick.Invoke();
            // Paying 5 of 5 dublons leaves 0, and the backpack gets only the bought stone (2), not
            // the wood shown first.
            Assert.Equal((0, 2), (player.Dublon, backpack.Sum(c => c.Quantity)));
        }

        [Fact]
        public void AStationsUpgradeForDublonsIsPaidAndDoneAtOnce()
        {
            // A station at level 5 with an upgrade entry for level 5 and no ingredients, plus an
            // in and an out storage of one cell each.
            var oven = new Station
            {
                Uid = "oven", Kind = "oven", Recipes = new StationRecipe[0], Entries = new[] { new LongEntry { Key = "Level", Value = 5 } },
                Upgrades = new[] { new StationUpgrade { Level = 5, Time = 120, Ingredients = new Ingredient[0] } },
                Containers = new[] { new Storage.Settings("in", 1), new Storage.Settings("out", 1) }
            };
            oven.Inject(Inventory.InventoryTests.Database());
            _scene.Resolve<Stations>().List = new List<Station> { oven };
            var component = new GameObject("Oven").AddComponent<UIStationComponent>();
            JsonUtility.FromJsonOverwrite("{\"_station\":\"oven\"}", component);
            var stations = _scene.Resolve<StationManager>();
            stations.Add(component, Vector3.zero);
            stations.Opened = stations.FindInstance(component.Uid);
            var player = _scene.Resolve<PlayerManager>().GetPlayerJson();
            player.Dublon = 100;

            // Level 5 costs 100 dublons; yes spends them and the upgrade is done at once.
            new OpenSignal<UpgradeForDublonsManager, int>(_scene).Fire(5);
            Taps.Tap((UISimpleButton)typeof(YesNoPopup).GetField("_yesButton", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(_scene.Resolve<YesNoPopup>()));
            // The dublons fall from 100 to 0 and the Level entry goes from 5 to 6 with no wait for
            // the upgrade's time of 120.
            Assert.Equal((0, 6L), (player.Dublon, stations.Opened.LongEntries.First(x => x.Key == "Level").Value));
        }
    }
}
