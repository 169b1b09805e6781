/*
 * Fills the upgrade window for an oven stored at Level 2 and reads its texts. Level builds each
 * upgrade from its number: 60 × level seconds, level wood, and a bread time coefficient of 10 ×
 * level. Opening UpgradeStationManager and then firing UpgradeStation with the instance makes the
 * window show what the next upgrade takes and gives.
 */
using System.Collections.Generic;
using Acme.Gui.Controllers;
using Game.Tests.Inventory;
using Survival.Components;
using Survival.Controllers;
using Survival.Models;
using Survival.StationsUpgrades;
using Survival.Views.UIPanels;
using Survival.Windows.Panels;
using Things.Models;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests.Crafting
{
    public class UpgradeStationWindowTests
    {
        // An oven at level 2 asks for its upgrade: the window shows the levels, what the upgrade takes
        // and its time, no hint of things lacking (the backpack holds the wood), and its bread's bonus
        // now and after.
        [Fact]
        public void TheUpgradeWindowShowsWhatAStationsNextLevelTakesAndGives()
        {
            var container = AddItemsTests.World();
            // Every number scales with the level, so each expected text can be traced from the
            // level alone.
            StationUpgrade Level(int level) => new StationUpgrade
            {
                Level = level, Time = 60 * level, Ingredients = new[] { new Ingredient { Thing = "wood", Amount = level } },
                Recipes = new List<StationUpgrade.UpgradeRecipe> { new StationUpgrade.UpgradeRecipe { Recipe = "bread", TimeCoef = 10 * level } }
            };
            container.Resolve<Stations>().List = new List<Station> { new Station
            {
                Uid = "oven", Kind = "oven", Recipes = new[] { new StationRecipe { Uid = "bread", Consume = new Ingredient[0], Result = new Ingredient[0] } },
                Upgrades = new[] { Level(0), Level(1), Level(2), Level(3) }, Entries = new[] { new LongEntry(2) { Key = "Level" } }
            } };
            var component = new GameObject("Oven").AddComponent<UIStationComponent>();
            JsonUtility.FromJsonOverwrite("{\"_station\":\"oven\"}", component);
            var stations = container.Resolve<StationManager>();
            stations.Add(component, Vector3.zero);
            var view = container.Resolve<UIUpgradeStationPanel>();
            // The window writes one text per recipe of the oven, so one Text is supplied for
            // bread.
            view.recipes.Add(new GameObject("Bread").AddComponent<Text>());
            // upgradeText gets its own parent, and that parent's active state is what shows or
            // hides the hint.
            view.upgradeText.transform.SetParent(new GameObject("Hint").transform);
            // Two wood meet the Level(2) upgrade's two, so the hint of lacking things stays
            // hidden.
            container.Resolve<Survival.Drag.PlayerBackpacks.PlayerBackpacksManager>().PlayerContainer.Put("wood", 2);

            var windows = container.Resolve<WindowsController>();
            windows.Open<UpgradeStationManager>();
            windows.Fire(new UpgradeStation { Instance = stations.FindInstance(component.Uid) });

            // Stored Level 2 is shown as 3, with 4 after the upgrade.
            Assert.Equal("Lv.3>4", view.levelText.text);
            Assert.Equal("2", view.ingredientsText.text);
            // Level(2) takes 60 × 2 = 120 seconds, which reads 02:00.
            Assert.Equal("02:00", view.upgradeTime.text);
            Assert.False(view.upgradeText.transform.parent.gameObject.activeSelf);
            Assert.Equal("10/20>20/30", view.recipes[0].text);
        }
    }
}
