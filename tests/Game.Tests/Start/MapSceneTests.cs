using System.Linq;
using System.Reflection;
using Acme.Gui.Controllers;
using DefaultNamespace.MainScreen;
using GoogleMobileAds.Api;
using Start;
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

        private static Host FromTheFirstScene()
        {
            var host = new Host();
            host.Load(Host.FirstScene);
            host.Run(1);
            return host;
        }

        [Fact]
        public void TheMainScreenOpensAndItsPlayButtonLoadsTheGameWorld()
        {
            var logged = Debug.Lines.Count;
            var host = FromTheFirstScene();
            var windows = ProjectContext.Instance.Container.Resolve<WindowsController>();
            Assert.True(windows.HasOpen<MainScreenWindowManager>());

            var view = ProjectContext.Instance.Container.Resolve<MainScreenWindow>();
            var play = (UISimpleButton)typeof(MainScreenWindow).GetField("_playButton", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view);
            play.OnPointerClick(new PointerEventData(EventSystem.current));
            host.Run(1);

            Assert.Equal(new[] { Host.FirstScene, "Scene", "GameScene" }, host.Loaded);
            Assert.Empty(Debug.Lines.Skip(logged).Where(l => l.StartsWith("Exception")));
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
