using Acme.Gui.Controllers;
using Acme.Gui.Signals;
using Start;
using Survival.GlobalMap.MapView.MapComplex;
using Survival.GlobalMap.MapView.MapGenerator;
using Survival.Islands.Data;
using Survival.Islands.View.Windows.MapWindows;
using Survival.Widgets.UI.Button;
using Survival.Windows;
using UnityEngine;
using Xunit;

namespace Game.Tests.Map
{
    public class MapPanelTests
    {
        [Fact]
        public void TheMapWindowShowsTheMapInsteadOfTheIslandWindowItsSettingsOpenThePauseAndBackClosesIt()
        {
            EngineLoop.Reset();
            var host = new Host();
            host.Load("GameScene");
            var container = host.Context.Container;
            var windows = container.Resolve<WindowsController>();
            var map = Object.FindObjectOfType<MapIslandGenerator>(true);
            map.Show(false);
            var swim = container.Resolve<MapSwimWindows>();
            swim.Open(new MapSwimOpenData { Index = new Index(2) });
            Assert.True(swim.IsOpen);

            windows.Open<MapComplexManager, MapManagerOpenData>(new MapManagerOpenData());
            Assert.True(map.gameObject.activeSelf);
            Assert.False(swim.IsOpen);

            Object.FindObjectOfType<MapPanelView>(true).GetComponentInChildren<UISimpleButton>(true).OnClick();
            Assert.True(windows.HasOpen<PauseManager>());
            windows.Close<PauseManager>();

            container.Resolve<OnBack>().Dispatch();
            Assert.False(map.gameObject.activeSelf);
        }
    }
}
