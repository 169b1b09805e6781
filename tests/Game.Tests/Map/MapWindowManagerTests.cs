/*
 * Hides the map island generator found in the scene and checks that showing the global map makes
 * its object active again.
 */
using Start;
using Survival.GlobalMap.MapView.MapGenerator;
using Survival.GlobalMap.MapView.MapWindowView;
using UnityEngine;
using Xunit;

namespace Game.Tests.Map
{
    public class MapWindowManagerTests
    {
        [Fact]
        public void TheGlobalMapShowingShowsTheMapWindowsMap()
        {
            EngineLoop.Reset();
            var host = new Host();
            host.Load("GameScene");
            var container = host.Context.Container;
            // Passing true lets the search find the generator even if its object is inactive.
            var map = Object.FindObjectOfType<MapIslandGenerator>(true);
            map.Show(false);

            container.Resolve<GlobalMapManager>().Show();

            Assert.True(map.gameObject.activeSelf);
        }
    }
}
