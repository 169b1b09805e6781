using System.IO;
using System.Linq;
using System.Reflection;
using Acme.Gui.Controllers;
using DefaultNamespace.MainScreen;
using Cyvifen.Managers;
using Game.Tests.Player;
using GoogleMobileAds.Api;
using MainScreen.Calc;
using Start;
using Survival.Controllers;
using Survival.Drag.PlayerBackpacks;
using Survival.Views.UIView;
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
            play.OnPointerClick(new PointerEventData(EventSystem.current));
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

        // A run where the player picked up stones and walked leaves as Unity does (its save, the later half too, throws
        // nothing); the next start on the same data
        // folder finds them in the player's save, the record the world loads the player's things from.
        [Fact]
        public void WhatThePlayerTookIsSavedAsTheGameQuitsAndTheNextStartOnTheSameFolderLoadsIt()
        {
            var data = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            try
            {
                var host = FromTheFirstScene(data);
                Play(host);
                var scene = host.Context.Container;
                var bag = scene.Resolve<PlayerBackpacksManager>().PlayerContainer;
                var stones = bag.Count("stone");
                PickupTests.StonePileInReach();
                host.Run(1);
                Taps.Tap(scene.Resolve<UIHudControlsPanel>().ButtonsArray[0]);
                var ground = new GameObject("Ground").AddComponent<BoxCollider>();
                ground.size = new Vector3(1000, 1, 1000);
                ground.transform.position = new Vector3(0, 0.22f, 0);
                Input.SetAxis("Vertical", 1f);
                try { host.Run(30); }
                finally { Input.SetAxis("Vertical", 0f); }
                Assert.Equal(stones + 3, bag.Count("stone"));
                var logged = Debug.Lines.Count;
                host.Quit();
                // The save's later half (play time, status, statistics) runs 0.1 s after the quit's save.
                host.Run(5);
                Assert.Empty(Debug.Lines.Skip(logged).Where(l => l.StartsWith("Exception")));

                EngineLoop.Reset();
                var next = FromTheFirstScene(data);
                Play(next);
                Assert.Equal(stones + 3, next.Context.Container.Resolve<PlayerBackpacksManager>().PlayerContainer.Count("stone"));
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
