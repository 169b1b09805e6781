using System.Collections.Generic;
using Acme.Gui.Controllers;
using Containers.Models;
using Start;
using Survival.Components;
using Survival.Controllers;
using Survival.Models;
using Survival.Signals;
using Survival.Views.UIPanels;
using Survival.Views;
using Survival.Windows;
using UnityEngine;
using Xunit;

namespace Game.Tests.Crafting
{
    public class OpenStationTests
    {
        // The Station activity opens a built fabric by its kind: the backpack window shows the fabric's
        // panel on that station; a kind nothing built opens nothing.
        [Fact]
        public void AStationOpenedShowsItsPanelInTheBackpackWindow()
        {
            EngineLoop.Reset();
            var host = new Host();
            host.Load("GameScene");
            var container = host.Context.Container;
            container.Resolve<Stations>().List = new List<Station> { new Station
            {
                Uid = "fabric", Kind = "fabric", Recipes = new StationRecipe[0], Upgrades = new StationUpgrade[0],
                Containers = new[] { new Storage.Settings("in", 2), new Storage.Settings("out", 1) }
            } };
            var stations = container.Resolve<StationManager>();
            var component = new GameObject("Fabric").AddComponent<UIStationComponent>();
            JsonUtility.FromJsonOverwrite("{\"_station\":\"fabric\"}", component);
            stations.Add(component, Vector3.zero);
            var windows = container.Resolve<WindowsController>();

            container.Resolve<OpenStation>().Invoke("bonfire");
            Assert.False(windows.HasOpen<BackpackManager>());

            container.Resolve<OpenStation>().Invoke("fabric");
            Assert.True(windows.HasOpen<BackpackManager>());
            Assert.Same(stations.FindInstance(component.Uid), stations.Opened);
            Assert.Same(container.Resolve<UIBackpackView>().Main, container.Resolve<UIFabricPanel>().transform.parent);
        }
    }
}
