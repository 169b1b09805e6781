using System.IO;
using System.Linq;
using System.Reflection;
using Acme.Billing.Client;
using Acme.Gui.Controllers;
using DefaultNamespace.AdvancedShop.AdvanceShopPanel;
using DefaultNamespace.MainScreen;
using Cyvifen.Managers;
using Game.Tests.Hud;
using GoogleMobileAds.Api;
using MainScreen.Calc;
using Start;
using Survival.Controllers;
using Survival.Drag.PlayerBackpacks;
using Survival.Views;
using Survival.Views.UIView;
using Survival.Widgets;
using Survival.Windows;
using Survival.Widgets.UI.Button;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;
using Zenject;

namespace Game.Tests.Start
{
    public class MapSceneTests
    {
        public MapSceneTests()
        {
            EngineLoop.Reset();
        }

        private static Host FromTheFirstScene(string data = null)
        {
            var host = new Host(data);
            host.Load(Host.FirstScene);
            host.Run(1);
            return host;
        }

        /// <summary>The main screen's Play pressed: the game world loads.</summary>
        private static void Play(Host host)
        {
            var view = ProjectContext.Instance.Container.Resolve<MainScreenWindow>();
            var play = (UISimpleButton)typeof(MainScreenWindow).GetField("_playButton", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view);
            Taps.Tap(play);
            host.Run(1);
        }

        [Fact]
        public void TheMainScreenOpensAndItsPlayButtonLoadsTheGameWorldWhereItCloses()
        {
            var logged = Debug.Lines.Count;
            var host = FromTheFirstScene();
            var windows = ProjectContext.Instance.Container.Resolve<WindowsController>();
            Assert.True(windows.HasOpen<MainScreenWindowManager>());

            Play(host);

            Assert.Equal(new[] { Host.FirstScene, "Scene", "GameScene" }, host.Loaded);
            Assert.Empty(Debug.Lines.Skip(logged).Where(l => l.StartsWith("Exception")));
            // The world shows the HUD alone: the main screen and the map's windows have closed.
            Assert.Equal(typeof(HudPanelManager), windows.Current.GetType());
            Assert.False(windows.HasOpen<MainScreenWindowManager>() || windows.HasOpen<CalcTotal>() || windows.HasOpen<FloatObjectManager>());
        }

        // The HUD's settings open the pause; its main menu, Yes: the interstitial's wait over (1 s, no ad), the world leaves
        // for the map scene's main screen, whose Play reaches the world again.
        [Fact]
        public void ThePausesMainMenuYesLeavesTheWorldForTheMainScreenWhosePlayComesBack()
        {
            var logged = Debug.Lines.Count;
            var host = FromTheFirstScene();
            Play(host);
            var scene = host.Context.Container;
            Taps.Tap(HpAlertTests.Field<UISimpleButton>(scene.Resolve<UIHudControlsPanel>(), "_settingsButton"));
            Taps.Tap(scene.Resolve<UIPauseView>().MainMenuButton);
            Taps.Tap(scene.Resolve<YesNoPopup>().BtnYes);
            host.Run(40);

            var windows = ProjectContext.Instance.Container.Resolve<WindowsController>();
            Assert.Equal(new[] { Host.FirstScene, "Scene", "GameScene", "Scene" }, host.Loaded);
            Assert.True(windows.HasOpen<MainScreenWindowManager>());
            Assert.False(windows.HasOpen<PauseManager>() || windows.HasOpen<HudPanelManager>());
            Play(host);
            Assert.Equal("GameScene", host.Loaded.Last());
            scene = host.Context.Container;
            Taps.Tap(HpAlertTests.Field<UISimpleButton>(scene.Resolve<UIHudControlsPanel>(), "_settingsButton"));
            Assert.IsType<PauseManager>(windows.Current);
            Assert.True(scene.Resolve<UIPauseView>().gameObject.activeInHierarchy);
            Assert.Empty(Debug.Lines.Skip(logged).Where(l => l.StartsWith("Exception")));
        }

        // A run leaves as Unity does (its save's later half throws nothing); two more starts on the same data folder find
        // the player's things as they were, each storage saving its own cells (the belt's spear and 3 fish, the backpack's
        // wood, which its window shows alone), the 100 dublons bought at the bank, the experience and the time played.
        [Fact]
        public void WhatThePlayerHasIsSavedAsTheGameQuitsAndComesBackTheSameAtTheNextStarts()
        {
            var data = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            try
            {
                var host = FromTheFirstScene(data);
                Play(host);
                var scene = host.Context.Container;
                var player = scene.Resolve<PlayerManager>().GetPlayerJson();
                player.CurrentExpirience = 50;
                // A thing waiting in the player's record to be put in its place.
                player.Items.Add(new Things.Models.Item { Uid = "axe", Kind = Things.Enums.ThingClass.Tools });
                Taps.Tap(HpAlertTests.Field<UISimpleButton>(scene.Resolve<UIHudControlsPanel>(), "_backpackButton"));
                var window = scene.Resolve<UIInventoryPanelWithPlayerBackpacks>();
                var shown = HpAlertTests.Field<UIDragContainerDisplay>(window, "_inventory").Cells.Where(c => c.gameObject.activeSelf);
                Assert.Equal(new[] { "wood 10", "stone 5" }, shown.Select(c => c.Cell.IsEmpty() ? "" : c.Cell.Thing.Uid.Value + " " + c.Cell.Quantity));
                // Too few dublons for the next backpack: the popup's close leads to the bank, whose pack the store sells once paid.
                Taps.Tap((UISimpleButton)typeof(UIInventoryPanelExtendable).GetField("_buyCells", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(window));
                Taps.Tap(HpAlertTests.Field<UISimpleButton>(scene.Resolve<UINotEnoughSpacePopup>(), "_closeButton"));
                scene.Resolve<StoreClient>().SetPaid("dublons_pack");
                Taps.Tap(scene.Resolve<AdvancedShopPanelView>().Cells.All.Single(c => c.Uid == "dublons_pack"));
                Assert.Equal(100, player.Dublon);

                for (var start = 0; start < 2; start++)
                {
                    host.Run(40);
                    var logged = Debug.Lines.Count;
                    host.Quit();
                    // The quit writes the save's later half (play time, status, statistics) at once.
                    host.Run(5);
                    Assert.Empty(Debug.Lines.Skip(logged).Where(l => l.StartsWith("Exception")));

                    EngineLoop.Reset();
                    host = FromTheFirstScene(data);
                    Play(host);
                    var bag = host.Context.Container.Resolve<PlayerBackpacksManager>();
                    Assert.Equal((1, 3, 10, 1), (bag.GetBelt().Count("spear"), bag.GetBelt().Count("fish"), bag.Bag.Count("wood"), bag.PlayerContainer.Count("spear")));
                    player = host.Context.Container.Resolve<PlayerManager>().GetPlayerJson();
                    Assert.Equal((100, 50f, "axe"), (player.Dublon, player.CurrentExpirience, player.Items.Single().Uid.Value));
                    Assert.True(player.Seconds > 0);
                }
            }
            finally
            {
                Directory.Delete(data, true);
            }
        }

        // What the player's prefs hold (a player past the tutorial) outlives a quit of the world: the next start reads it.
        [Fact]
        public void ThePlayersPrefsAreKeptAsTheWorldQuitsAndReadAtTheNextStart()
        {
            var data = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            try
            {
                PlayerPrefs.DeleteAll();
                var host = FromTheFirstScene(data);
                Play(host);
                PlayerPrefs.SetInt("Tutorial", 1);
                host.Quit();
                host.Run(5);

                EngineLoop.Reset();
                FromTheFirstScene(data);
                Assert.Equal(1, PlayerPrefs.GetInt("Tutorial"));
            }
            finally
            {
                Directory.Delete(data, true);
            }
        }

        // The quit's save counts the time played at once, and once: the pause's save before it adds nothing more.
        [Fact]
        public void AQuitCountsTheTimePlayedOnce()
        {
            var host = FromTheFirstScene();
            Play(host);
            host.Run(90);
            var scene = host.Context.Container;
            var statistics = scene.Resolve<global::Statistics.StatisticsManager>();
            host.Quit();
            var seconds = scene.Resolve<PlayerManager>().GetPlayerJson().Seconds;
            Assert.InRange(statistics.Get("TimeInGame"), 1, seconds + 1);
            host.Run(5);
            Assert.InRange(statistics.Get("TimeInGame"), 1, seconds + 1);
        }

        // A player who took off walks off the sand and falls; he opens his backpack and quits: the quit's save respawns
        // him, and the backpack window's unload stores the selected backpack as nothing (a new game never chose one). The
        // next start on the folder reads it back as nothing: its world holds the player's belt and things (a new player's:
        // the respawn cleared his), and no exception is logged.
        [Fact]
        public void TheSelectedBackpackStoredAsNothingReadsBackAsNothingAtTheNextStart()
        {
            var data = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            try
            {
                PlayerPrefs.DeleteAll();
                var host = FromTheFirstScene(data);
                Play(host);
                var scene = host.Context.Container;
                Map.WorldStartTests.TakeOff(scene);
                var hud = scene.Resolve<UIHudControlsPanel>();
                var stick = HpAlertTests.Field<GameObject>(hud, "_joystickMove");
                ExecuteEvents.Execute(stick, new PointerEventData(EventSystem.current) { position = new Vector2(100f, 100f) }, ExecuteEvents.pointerDownHandler);
                ExecuteEvents.Execute(stick, new PointerEventData(EventSystem.current) { position = new Vector2(0f, 100f) }, ExecuteEvents.dragHandler);
                host.Run(180);
                Assert.True(scene.Resolve<Movement>().transform.position.y < -40f, scene.Resolve<Movement>().transform.position.ToString());
                Taps.Tap(HpAlertTests.Field<UISimpleButton>(hud, "_backpackButton"));
                host.Quit();
                host.Run(5);
                Assert.True(PlayerPrefs.HasKey("selected.player.backpack"));

                EngineLoop.Reset();
                var logged = Debug.Lines.Count;
                host = FromTheFirstScene(data);
                Play(host);
                var bag = host.Context.Container.Resolve<PlayerBackpacksManager>();
                var belt = host.Context.Container.Resolve<Survival.Views.Panels.UIHudBeltPanel>();
                Assert.Equal(("spear", "fish", 10), (belt.GetCell(bag.GetBelt().GetFirstIndex("spear")).Item.Name,
                    belt.GetCell(bag.GetBelt().GetFirstIndex("fish")).Item.Name, bag.Bag.Count("wood")));
                Assert.Empty(Debug.Lines.Skip(logged).Where(l => l.StartsWith("Exception")));
            }
            finally
            {
                Directory.Delete(data, true);
            }
        }

        // A new player's game, after Play: the shipped starting things lie in the backpack and show on the HUD's
        // belt, and the quest that needs nothing to start is in progress.
        [Fact]
        public void PlayStartsANewGameWithTheStartingThingsAndAQuestInProgress()
        {
            PlayerPrefs.DeleteAll();
            var logged = Debug.Lines.Count;
            var host = FromTheFirstScene();
            var view = ProjectContext.Instance.Container.Resolve<MainScreenWindow>();
            var play = (UISimpleButton)typeof(MainScreenWindow).GetField("_playButton", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view);
            play.OnPointerClick(new PointerEventData(EventSystem.current));
            host.Run(2);

            var scene = host.Context.Container;
            var bag = scene.Resolve<Survival.Drag.PlayerBackpacks.PlayerBackpacksManager>();
            Assert.Equal((10, 5), (bag.GetLargeBackpack().Count("wood"), bag.GetLargeBackpack().Count("stone")));
            var belt = scene.Resolve<Survival.Views.Panels.UIHudBeltPanel>();
            Assert.Equal("spear", belt.GetCell(bag.GetBelt().GetFirstIndex("spear")).Item.Name);
            Assert.Equal("fish", belt.GetCell(bag.GetBelt().GetFirstIndex("fish")).Item.Name);
            Assert.Contains("first_axe", scene.Resolve<DefaultNamespace.ModernQuestsSystem.ModernQuestManager>().GetStartedQuests());
            Assert.Empty(Debug.Lines.Skip(logged).Where(l => l.StartsWith("Exception")));
        }

        [Fact]
        public void AReadyInterstitialIsShownBeforeTheMainScreenOpens()
        {
            try
            {
                TestAds.Fill = true;
                var logged = Debug.Lines.Count;
                FromTheFirstScene();

                Assert.True(ProjectContext.Instance.Container.Resolve<WindowsController>().HasOpen<MainScreenWindowManager>());
                Assert.Contains(Debug.Lines.Skip(logged), l => l.Contains("interstitial"));
            }
            finally
            {
                TestAds.Fill = false;
            }
        }
    }
}
