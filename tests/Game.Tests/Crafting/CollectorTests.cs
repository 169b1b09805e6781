/*
 * Checks a bounty collector station from start to end. A station definition with a one-cell input
 * and a two-cell output is registered. A component is added through the station manager, and wood
 * is put straight into the instance's output. Opening the station by its kind shows the collector
 * panel. The test then raises the panel's collect event and reads the player's backpack cells to
 * find the tap on which the output moves.
 */
using System.Collections.Generic;
using System.Linq;
using Containers.Models;
using Game.Tests.Inventory;
using Survival.Components;
using Survival.Controllers;
using Survival.Drag.PlayerBackpacks;
using Survival.Models;
using Survival.Signals;
using Survival.Views.Panels;
using Things.Models;
using UnityEngine;
using Xunit;

namespace Game.Tests.Crafting
{
    public class CollectorTests
    {
        // A bounty collector opened shows its panel in the backpack window; its collect taps run the
        // sequence (rotating, double offer, chest) and the sixth takes its output into the player's backpack.
        [Fact]
        public void TheCollectorsSixthCollectTapTakesItsOutput()
        {
            var container = AddItemsTests.World();
            var station = new Station
            {
                Uid = "collector", Kind = "BountyCollectorStation", Upgrades = new StationUpgrade[0], Recipes = new StationRecipe[0],
                Containers = new[] { new Storage.Settings("in", 1), new Storage.Settings("out", 2) }
            };
            container.Resolve<Stations>().List = new List<Station> { station };
            var component = new GameObject("Collector").AddComponent<UIStationComponent>();
            // The component's private _station field is set by a JSON overwrite so it names the
            // registered kind; Add must run before FindInstance, which looks the instance up by
            // the component's Uid.
            JsonUtility.FromJsonOverwrite("{\"_station\":\"BountyCollectorStation\"}", component);
            var stations = container.Resolve<StationManager>();
            stations.Add(component, Vector3.zero);
            var instance = stations.FindInstance(component.Uid);
            instance.StorageOutput.Cells[0].Put("wood", 3);
            var player = container.Resolve<PlayerBackpacksManager>().PlayerContainer;

            container.Resolve<OpenStation>().Invoke("BountyCollectorStation");
            var view = container.Resolve<UICollectorPanel>();
            Assert.True(view.gameObject.activeSelf);
            for (var i = 0; i < 5; i++)
                view.OnCollect.Invoke();
            // After five taps the player holds no wood at all, so the output has not been taken
            // before the sixth tap.
            Assert.Equal(0, player.Cells.Where(c => c.Contains("wood")).Sum(c => c.Quantity));
            view.OnCollect.Invoke();

            Assert.Equal(3, player.Cells.Where(c => c.Contains("wood")).Sum(c => c.Quantity));
            // All of the output's cells must be empty, not only the one the wood was put in.
            Assert.True(instance.StorageOutput.Cells.All(c => c.IsEmpty()));
        }
    }
}
