using System.Collections.Generic;
using System.Linq;
using Containers.Models;
using DefaultNamespace.Survival.SequenceStation.StationUpgradePanel;
using Game.Tests.Inventory;
using Start;
using Survival.Components;
using Survival.Controllers;
using Survival.Models;
using Survival.Views.UIView;
using Things.Models;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Zenject;

namespace Game.Tests.Crafting
{
    public class StationUpgradeTests
    {
        // A built oven at level 1; its upgrade panel, confirmed, runs the two minutes' upgrade to level 2.
        [Fact]
        public void TheUpgradePanelRunsAStationsUpgradeToItsNextLevel()
        {
            EngineLoop.Reset();
            var host = new Host();
            host.Load("GameScene");
            var container = host.Context.Container;
            var oven = new Station
            {
                Uid = "oven", Kind = "oven", Recipes = new StationRecipe[0],
                Entries = new[] { new LongEntry { Key = "Level" } },
                Upgrades = new[] { new StationUpgrade { Level = 0, Time = 120, Ingredients = new Ingredient[0] }, new StationUpgrade { Level = 1, Time = 300, Ingredients = new Ingredient[0] } },
                Containers = new[] { new Storage.Settings("in", 1), new Storage.Settings("out", 1) }
            };
            oven.Inject(InventoryTests.Database());
            container.Resolve<Stations>().List = new List<Station> { oven };
            var component = new GameObject("Oven").AddComponent<UIStationComponent>();
            JsonUtility.FromJsonOverwrite("{\"_station\":\"oven\"}", component);
            var stations = container.Resolve<StationManager>();
            stations.Add(component, Vector3.zero);
            var instance = stations.FindInstance(component.Uid);

            var block = Object.Instantiate(Resources.Load<StationUpgradePanelBlock>("Prefabs/UI/Panels/OvenUpgradeBlock"));
            var view = container.Resolve<StationUpgradePanelView>();
            typeof(StationUpgradePanelView).GetField("_blocks", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .SetValue(view, new List<StationUpgradePanelBlockValue> { new StationUpgradePanelBlockValue { StationKind = "oven", Block = block } });
            var panel = container.Resolve<StationUpgradePanelManager>();
            panel.Init(instance);
            panel.Listen();
            var level = (Text)typeof(StationUpgradePanelBlock).GetField("_level", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(block);
            Assert.Equal("1", level.text);

            block.Upgrade.OnClick();
            container.Resolve<YesNoPopup>().BtnYes.onClick.Invoke();
            EngineLoop.Frame();
            Assert.Equal(0, instance.LongEntries.First(x => x.Key == "TimeToUpgrade").Value);
            Assert.False(block.Upgrade.interactable);

            // Two minutes go by: the oven is at level 2, and the panel offers the next upgrade.
            instance.Data.First(x => x.Key == "Timestamp").Value -= 120000;
            EngineLoop.Frame();
            EngineLoop.Frame();
            Assert.Equal("2", level.text);
            Assert.True(block.Upgrade.interactable);
        }
    }
}
