using System.Reflection;
using Acme.Gui.Controllers;
using Game.Tests.Hud;
using Spreadsheets.Time;
using Survival.GlobalMap.Data;
using Survival.GlobalMap.MapView.Other;
using Survival.GlobalMap.Pathway.Data;
using Survival.GlobalMap.MapView.MapComplex;
using Survival.GlobalMap.MapView.MapGenerator;
using Survival.Islands.Data;
using Survival.Islands.View.Windows.MapWindows;
using Survival.Views.Panels;
using Survival.Views.UIView;
using Survival.Widgets.UI.Button;
using Survival.Windows;
using UnityEngine;
using Xunit;

namespace Game.Tests.Map
{
    public class MapPanelTests
    {
        // The status bar's map button shows the map instead of the island window; the map's settings open the pause,
        // whose close goes back: the pause and the map close, the HUD staying; the map button shows the map again.
        [Fact]
        public void TheMapsSettingsOpenThePauseWhoseCloseGoesBackFromTheMapTheHudStaying()
        {
            var container = HudControlsTests.SceneWithActionButtons();
            var windows = container.Resolve<WindowsController>();
            var map = Object.FindObjectOfType<MapIslandGenerator>(true);
            map.Show(false);
            var swim = container.Resolve<MapSwimWindows>();
            swim.Open(new MapSwimOpenData { Index = new Index(2) });
            Assert.True(swim.IsOpen);

            var button = container.Resolve<UIHudStatusBar>().GlobalMap;
            Taps.Tap(button);
            Assert.True(map.gameObject.activeSelf);
            Assert.False(swim.IsOpen);

            Taps.Tap(Object.FindObjectOfType<MapPanelView>(true).GetComponentInChildren<UISimpleButton>(true));
            Assert.IsType<PauseManager>(windows.Current);
            Taps.Tap(container.Resolve<UIPauseView>().CloseButton);
            Assert.False(map.gameObject.activeSelf);
            Assert.IsType<HudPanelManager>(windows.Current);
            Assert.True(container.Resolve<HudPanelManager>().IsShown);

            Taps.Tap(button);
            Assert.True(map.gameObject.activeSelf);
        }

        // The status bar's map button opens the global map, which offers the shipped islands; the other island clicked
        // opens its window, whose Go (or acceleration) sets off on the voyage, and the island is reached when the voyage's
        // time is over.
        [Theory]
        [InlineData("_goButton", 10)]
        [InlineData("_accelerationButton", 2)]
        public void TheStatusBarsMapButtonOpensTheMapWhereAnIslandClickedAndGoneToIsReached(string go, int seconds)
        {
            var container = HudControlsTests.SceneWithActionButtons();
            var map = Object.FindObjectOfType<MapIslandGenerator>(true);
            MapPoint? reached = null;
            container.Resolve<PathDone>().Subscribe((owner, point) => reached = point);

            Taps.Tap(container.Resolve<UIHudStatusBar>().GlobalMap);
            Assert.True(map.gameObject.activeSelf);

            // The player's island is the first; the other is clicked as Unity tells a click on an object.
            var island = Place(map, "_islandsOnMap", "1").GetComponent<UIMapButton>();
            Assert.True(island.gameObject.activeInHierarchy);
            EngineLoop.Send(island, "OnMouseDown");
            EngineLoop.Send(island, "OnMouseUp");
            Assert.True(container.Resolve<SwimIslandWindows>().IsShown);
            // The voyage starts at the clock's whole second of the tap; read just before it, so a second ticking meanwhile shifts no step.
            var clock = container.Resolve<BaseTimeProvider>();
            var start = clock.GetUtcSeconds();
            Taps.Tap((UISimpleButton)typeof(MapWindowBaseView).GetField(go, BindingFlags.Instance | BindingFlags.NonPublic)
                .GetValue(container.Resolve<MapWindowBaseView>()));
            EngineLoop.Frame();
            Assert.Null(reached);

            // The 50 units take 10 seconds at the player's speed of 5, and the 2 the window shows at the sped-up 25.
            clock.ScrollToSeconds(start + seconds - 1);
            EngineLoop.Frame();
            Assert.Null(reached);
            clock.ScrollToSeconds(start + seconds + 1);
            EngineLoop.Frame();
            Assert.Equal(new MapPoint(30, 40), reached);
        }

        private static Transform Place(MapIslandGenerator map, string field, string name) =>
            ((GameObject)typeof(MapIslandGenerator).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(map)).transform.Find(name);
    }
}
