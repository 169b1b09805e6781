/*
 * Tests reward popups in a loaded GameScene: a video asked for while no ad is ready waits and runs
 * once LoadAnAd preloads one. The cell popup's command then runs once and is cleared, and the
 * double reward gives a container's items only for a played video.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Acme.Gui.Signals;
using Advertising.Enums;
using DefaultNamespace;
using DropContainers.Models;
using GoogleMobileAds.Api;
using Start;
using Survival.Controllers;
using Survival.Drag.OpenCellWindow;
using Survival.Drag.PlayerBackpacks;
using Survival.Views.UIView;
using Survival.Widgets.UI.Button;
using Survival.Windows;
using UnityEngine;
using Xunit;
using Zenject;

namespace Game.Tests.Ads
{
    public class RewardWindowsTests
    {
        private readonly DiContainer _container;

        /// <summary>
        /// xUnit builds a new instance for every test, so each test gets EngineLoop reset, a newly
        /// loaded GameScene with an empty bag, and its own container.
        /// </summary>
        public RewardWindowsTests()
        {
            EngineLoop.Reset();
            var host = new Host();
            host.Load("GameScene");
            Inventory.AddItemsTests.EmptyBag(host.Context.Container);
            _container = host.Context.Container;
        }

        // An ad loads, as the test makes one ready.
        private void LoadAnAd()
        {
            try
            {
                // Fill is on only while Preload runs, so any later request finds no ad unless this
                // method is called again.
                TestAds.Fill = true;
                _container.Resolve<AdvertiseShow>().Preload(AdvertiseType.Video);
            }
            finally
            {
                TestAds.Fill = false;
            }
        }

        [Fact]
        public void TheCellPopupsVideoWaitsForAnAdAndRunsItsCommandOnceItHasPlayed()
        {
            var view = _container.Resolve<VideoOrDublonsBaseWindowView>();
            // The popup's block of buttons, as its prefab holds it.
            typeof(VideoOrDublonsBaseWindowView).GetField("_blocks", BindingFlags.Instance | BindingFlags.NonPublic)
                .SetValue(view, new List<VideoOrDublonsExtendedBlockView> { Resources.Load<VideoOrDublonsExtendedBlockView>("VideoOrDublonsBlock") });
            var manager = _container.Resolve<VideoOrDublonsExtendedManager>();
            var rewards = 0;

            // The video asked for while none is ready waits: the command runs once one has loaded and played.
            AdvertiseShowVideoInventory.ONCommandPopup = () => rewards++;
            // The view's video button is clicked only after the signal has opened the manager,
            // which the IsShown check confirms.
            new OpenSignal<VideoOrDublonsExtendedManager, VideoOrDublonsExtendedValue>(_container).Fire(new VideoOrDublonsExtendedValue { Position = 2 });
            view.ButtonVideo.OnClick();
            Assert.Equal(0, rewards);
            Assert.True(manager.IsShown);

            LoadAnAd();
            // No further click is needed: loading the ad plays the waiting video, the command
            // counts one reward, and the popup closes.
            Assert.Equal(1, rewards);
            Assert.False(manager.IsShown);
            // The static command is cleared after it runs, so a later video cannot run it a second
            // time.
            Assert.Null(AdvertiseShowVideoInventory.ONCommandPopup);
        }

        [Fact]
        public void TheDoubleRewardGivesTheContainersItemsAgainForAWatchedVideoOnly()
        {
            Inventory.InventoryTests.Database();
            var container = new Container { Uid = "crate" };
            container.FillStorage(new List<ItemForAdd> { new ItemForAdd("wood", 3) });
            var backpack = _container.Resolve<PlayerBackpacksManager>().GetLargeBackpack().Cells;
            var video = (UISimpleButton)typeof(UIDoubleRewardView).GetField("_videoButton", BindingFlags.Instance | BindingFlags.NonPublic)
                .GetValue(_container.Resolve<UIDoubleRewardView>());

            LoadAnAd();
            new OpenSignal<DoubleRewardManager, Container>(_container).Fire(container);
            Taps.Tap(video);
            // The three wood put into the container arrive in the large backpack after a single
            // watched video.
            Assert.Equal(3, backpack.Sum(c => c.Quantity));

            // No ad is ready now: the video waits and nothing more is given.
            Taps.Tap(video);
            Assert.Equal(3, backpack.Sum(c => c.Quantity));
        }
    }
}
