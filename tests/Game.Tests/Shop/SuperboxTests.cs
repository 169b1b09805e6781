/*
 * Tests the superbox window: opening needs a key, its roulette puts the prize in the player's
 * container, and the video button gives the prize and closes. OpenASuperbox loads a fresh scene,
 * empties the bag, rewrites the drop data so the "SuperBox" container gives exactly 3 wood, and
 * opens and shows the superbox. Tests then invoke the window's buttons, run 60 frames for the
 * roulette and closing, and count items in the returned container. Keep and Dispose restore the
 * changed data assets after each test.
 */
using System.Collections.Generic;
using System.Linq;
using DropContainers.Resource;
using Start;
using Survival.Drag.PlayerBackpacks;
using Survival.Signals;
using Survival.Views;
using Survival.Windows;
using UnityEngine;
using Xunit;
using Advertising.Enums;
using DefaultNamespace;
using GoogleMobileAds.Api;

namespace Game.Tests.Shop
{
    public class SuperboxTests : System.IDisposable
    {
        private readonly List<(Object Asset, string Json)> _kept = new List<(Object, string)>();

        /// <summary>
        /// Snapshots the asset's serialized fields as JSON before a change; Dispose restores them
        /// in reverse, so an asset kept twice ends with its first snapshot.
        /// </summary>
        private T Keep<T>(T asset) where T : Object
        {
            _kept.Add((asset, JsonUtility.ToJson(asset)));
            return asset;
        }

        public void Dispose() => Enumerable.Reverse(_kept).ToList().ForEach(k => JsonUtility.FromJsonOverwrite(k.Json, k.Asset));

        private (Zenject.DiContainer Scene, DropContainersData Data, Containers.Controllers.StackContainer Backpack) OpenASuperbox()
        {
            EngineLoop.Reset();
            PlayerPrefs.DeleteAll();
            var host = new Host();
            host.Load("GameScene");
            Inventory.AddItemsTests.EmptyBag(host.Context.Container);
            var scene = host.Context.Container;
            var data = Keep(scene.Resolve<DropContainersData>());
            // Min and Max are both 3, so each opening gives exactly 3 wood.
            JsonUtility.FromJsonOverwrite("{\"_containers\":[{\"Uid\":\"SuperBox\",\"Content\":{\"DropByTypes\":[{\"Items\":[{\"Name\":\"wood\",\"Chance\":1,\"Min\":3,\"Max\":3}]}]}}]}", data);
            var superbox = scene.Resolve<SuperboxManager>();
            superbox.Open(new SuperboxManagerBase.SuperboxWindowValue());
            superbox.Show();
            // The player container is where the prize and the key are counted.
            return (scene, data, scene.Resolve<PlayerBackpacksManager>().PlayerContainer);
        }

        [Fact]
        public void ASuperboxOpensOnlyWithAKeyAndItsRouletteGivesThePrizeIntoTheBackpack()
        {
            var (scene, data, backpack) = OpenASuperbox();
            var view = scene.Resolve<SuperboxWindow>();

            // Without a key, Open sets ShowTry and the prize window stays hidden.
            view.BtnOpen.onClick.Invoke();
            Assert.True(data.ShowTry);
            Assert.False(scene.Resolve<SuperboxReceivePrizeManager>().IsShown);

            // Clears the flag, adds a key and opens again; 60 frames let the roulette finish.
            data.ShowTry = false;
            scene.Resolve<AddItemGroup>().Sender().AddItem("Key", 1).Send();
            view.BtnOpen.onClick.Invoke();
            for (var i = 0; i < 60; i++)
                EngineLoop.Frame();
            // The key is used up, and the prize is the 3 wood.
            Assert.Equal((0, 3), (backpack.Count("Key"), backpack.Count("wood")));
        }

        [Fact]
        public void TheRoulettesPrizeIsTheOneItStopsAt()
        {
            var (scene, data, backpack) = OpenASuperbox();
            // Ten prizes as likely each, wood 1 to 10; the roulette's cells 100 apart, spun in a frame.
            var prizes = string.Join(",", Enumerable.Range(1, 10).Select(n => "{\"Name\":\"wood\",\"Chance\":1,\"Min\":" + n + ",\"Max\":" + n + "}"));
            JsonUtility.FromJsonOverwrite("{\"_containers\":[{\"Uid\":\"SuperBox\",\"Content\":{\"DropByTypes\":[{\"Items\":[" + prizes + "]}]}}]}", data);
            var roulette = scene.Resolve<SuperboxWindowReceivePrize>();
            // Overwrites the roulette's cell spacing with 100 and its start speed with a value
            // large enough to spin within a frame.
            JsonUtility.FromJsonOverwrite("{\"CELL_SIZE\":100,\"_startSpeed\":100000}", roulette);
            var superbox = scene.Resolve<SuperboxManager>();

            for (var round = 0; round < 3; round++)
            {
                var before = backpack.Count("wood");
                scene.Resolve<AddItemGroup>().Sender().AddItem("Key", 1).Send();
                scene.Resolve<SuperboxWindow>().BtnOpen.onClick.Invoke();
                for (var i = 0; i < 60; i++)
                    EngineLoop.Frame();
                // The roulette stops with the prize's cell first, at 100.
                var shown = roulette.GetComponentsInChildren<Survival.Views.UIView.SuperboxReceivePrizeCell>(true).Single(c => ((RectTransform)c.transform).anchoredPosition.x == 100f);
                // The gain in wood must equal the amount of the cell the roulette stopped at.
                Assert.Equal(shown.GetAmount(), backpack.Count("wood") - before);
                // Takes the prize, lets the window close, and opens the superbox again for the
                // next round.
                Taps.Tap(roulette.BtnTake);
                for (var i = 0; i < 60; i++)
                    EngineLoop.Frame();
                superbox.Open(new SuperboxManagerBase.SuperboxWindowValue());
                superbox.Show();
            }
        }

        [Fact]
        public void ASuperboxOpenedForAWatchedVideoGivesItsPrizeAndCloses()
        {
            var (scene, _, backpack) = OpenASuperbox();
            var superbox = scene.Resolve<SuperboxManager>();
            var watched = 0;
            superbox.Open(new SuperboxManagerBase.SuperboxWindowValue { OnVideoCompleted = () => watched++ });
            // No ad to show: the window closes and its pause is lifted.
            scene.Resolve<SuperboxWindow>().BtnUp.onClick.Invoke();
            for (var i = 0; i < 60; i++)
                EngineLoop.Frame();
            // After the failed video the game is no longer paused.
            Assert.False(scene.Resolve<global::Acme.Gui.Signals.PauseSettings>().IsPaused);
            superbox.Show();
            try
            {
                // TestAds.Fill is static, so it is turned off in the finally even if Preload
                // throws.
                TestAds.Fill = true;
                scene.Resolve<AdvertiseShow>().Preload(AdvertiseType.Interstitial);
            }
            finally
            {
                TestAds.Fill = false;
            }

            scene.Resolve<SuperboxWindow>().BtnUp.onClick.Invoke();
            for (var i = 0; i < 60; i++)
                EngineLoop.Frame();

            // The video callback runs once, 3 wood is given, and the window is both hidden and no
            // longer open in the windows controller.
            Assert.Equal((1, 3), (watched, backpack.Count("wood")));
            Assert.False(superbox.IsShown);
            Assert.False(scene.Resolve<global::Acme.Gui.Controllers.WindowsController>().HasOpen<SuperboxManager>());
        }
    }
}
