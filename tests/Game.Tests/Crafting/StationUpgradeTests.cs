/*
 * Upgrades an oven through StationUpgradePanelManager in a loaded game scene. The constructor
 * registers an oven with a Level entry and two upgrades, one taking 120 seconds and one taking
 * 300. It adds one built instance and loads the oven's upgrade block prefab. That block is placed
 * into the panel view's private block list under the oven kind, and then the panel is inited and
 * starts listening. The block's _level text, read by reflection, shows one more than the stored
 * Level.
 */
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
        private DiContainer _container;
        private StationInstance _instance;
        private StationUpgradePanelBlock _block;
        private Text _level;

        // A built oven at level 1 and its upgrade panel, listening.
        public StationUpgradeTests()
        {
            EngineLoop.Reset();
            var host = new Host();
            host.Load("GameScene");
            var container = _container = host.Context.Container;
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
            // The view's _blocks list is replaced, so the oven kind maps to the block created
            // here, which the tests then read and tap.
            typeof(StationUpgradePanelView).GetField("_blocks", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .SetValue(view, new List<StationUpgradePanelBlockValue> { new StationUpgradePanelBlockValue { StationKind = "oven", Block = block } });
            var panel = container.Resolve<StationUpgradePanelManager>();
            panel.Init(instance);
            panel.Listen();
            _level = (Text)typeof(StationUpgradePanelBlock).GetField("_level", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(block);
            (_instance, _block) = (instance, block);
            Assert.Equal("1", _level.text);
        }

        // Confirmed, the panel runs the two minutes' upgrade to level 2.
        [Fact]
        public void TheUpgradePanelRunsAStationsUpgradeToItsNextLevel()
        {
            Taps.Tap(_block.Upgrade);
            // The upgrade tap asks for confirmation in a YesNoPopup, and invoking its yes button's
            // click starts the upgrade.
            _container.Resolve<YesNoPopup>().BtnYes.onClick.Invoke();
            EngineLoop.Frame();
            Assert.Equal(0, _instance.LongEntries.First(x => x.Key == "TimeToUpgrade").Value);
            // The upgrade button stays off while the upgrade runs.
            Assert.False(_block.Upgrade.interactable);

            // Two minutes go by: the oven is at level 2, and the panel offers the next upgrade.
            _instance.Data.First(x => x.Key == "Timestamp").Value -= 120000;
            EngineLoop.Frame();
            // Two frames pass before the text is read, so it shows the level that was reached.
            EngineLoop.Frame();
            Assert.Equal("2", _level.text);
            Assert.True(_block.Upgrade.interactable);
        }

        // Paid for in dublons, the upgrade is done at once.
        [Fact]
        public void AnUpgradePaidInDublonsIsDoneAtOnce()
        {
            // The dublon signal is given 10, and within one frame Level goes from 0 to 1 and the
            // text from "1" to "2".
            _container.Resolve<Dublons.Signals.DublonSignals>().StationLevelUpPayByDublons.Invoke(10);
            EngineLoop.Frame();
            Assert.Equal(1, _instance.LongEntries.First(x => x.Key == "Level").Value);
            Assert.Equal("2", _level.text);
        }
    }
}
