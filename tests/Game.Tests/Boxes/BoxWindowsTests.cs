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
using Survival.Controllers;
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

        public BoxWindowsTests()
        {
            EngineLoop.Reset();
            var host = new Host();
            host.Load("GameScene");
            _scene = host.Context.Container;
            Inventory.InventoryTests.Database();
        }

        // A view's buttons, as its prefab holds them.
        private void Buttons<TView>(string field, int count)
        {
            var buttons = Enumerable.Range(0, count).Select(_ => new GameObject().AddComponent<UISimpleButton>()).ToArray();
            typeof(TView).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(_scene.Resolve<TView>(), buttons);
        }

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
            JsonUtility.FromJsonOverwrite("{\"_containers\":[{\"Uid\":\"army\",\"TypeDropContainer\":2,\"Content\":{\"DropByTypes\":" +
                "[{\"Items\":[{\"Name\":\"stone\",\"Chance\":1,\"Min\":2,\"Max\":2}]}]}}]}", _scene.Resolve<DropContainersData>());
            var backpack = _scene.Resolve<PlayerBackpacksManager>().GetLargeBackpack().Cells;
            var view = _scene.Resolve<UIArmyBoxOpenView>();
            new OpenSignal<ArmyBoxOpenManager>(_scene).Fire();

            // No ad is ready: the video waits and nothing is given.
            view.AdButton.onClick.Invoke();
            Assert.Equal(0, backpack.Sum(c => c.Quantity));

            LoadAnAd(AdvertiseType.Video);
            Assert.Equal(2, backpack.Sum(c => c.Quantity));
            Assert.Equal("2", view.OpenPrizeText.text);
        }
    }
}
