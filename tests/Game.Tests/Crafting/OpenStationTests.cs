/*
 * Builds a fabric in a loaded game scene and checks the two ways of opening it: the OpenStation
 * activity called with a kind, and the ok button of the storage popup. Both are judged through
 * WindowsController, by whether the backpack window is open. The first test also checks which
 * instance StationManager records as Opened.
 */
using System.Collections.Generic;
using Acme.Gui.Controllers;
using Acme.Gui.Signals;
using Containers.Models;
using Start;
using Survival.Components;
using Survival.Controllers;
using Survival.Models;
using Survival.Signals;
using Survival.Views;
using Survival.Views.UIPanels;
using Survival.Views.UIView;
using Survival.Windows;
using UnityEngine;
using Xunit;
using Zenject;

namespace Game.Tests.Crafting
{
    public class OpenStationTests
    {
        private readonly DiContainer _container;
        private readonly StationManager _stations;
        private readonly WindowsController _windows;
        private readonly UIStationComponent _fabric;

        // A fabric is built in the game scene.
        public OpenStationTests()
        {
            EngineLoop.Reset();
            var host = new Host();
            host.Load("GameScene");
            _container = host.Context.Container;
            // Only the fabric is defined, with no recipes or upgrades, so any other kind has no
            // built instance to open.
            _container.Resolve<Stations>().List = new List<Station> { new Station
            {
                Uid = "fabric", Kind = "fabric", Recipes = new StationRecipe[0], Upgrades = new StationUpgrade[0],
                Containers = new[] { new Storage.Settings("in", 2), new Storage.Settings("out", 1) }
            } };
            _stations = _container.Resolve<StationManager>();
            _fabric = new GameObject("Fabric").AddComponent<UIStationComponent>();
            // The private _station is set to the fabric's kind before Add, which registers the
            // component against the definition of that kind.
            JsonUtility.FromJsonOverwrite("{\"_station\":\"fabric\"}", _fabric);
            _stations.Add(_fabric, Vector3.zero);
            _windows = _container.Resolve<WindowsController>();
        }

        // The Station activity opens the fabric by its kind: the backpack window shows the fabric's
        // panel on that station; a kind nothing built opens nothing.
        [Fact]
        public void AStationOpenedShowsItsPanelInTheBackpackWindow()
        {
            _container.Resolve<OpenStation>().Invoke("bonfire");
            Assert.False(_windows.HasOpen<BackpackManager>());

            _container.Resolve<OpenStation>().Invoke("fabric");
            Assert.True(_windows.HasOpen<BackpackManager>());
            // Opened must be the very instance that is found by the component's Uid, and not an
            // equal copy of it.
            Assert.Same(_stations.FindInstance(_fabric.Uid), _stations.Opened);
            // Same compares references, so the panel's transform must sit directly under Main and
            // not deeper in the hierarchy.
            Assert.Same(_container.Resolve<UIBackpackView>().Main, _container.Resolve<UIFabricPanel>().transform.parent);
        }

        // The storage's popup tells of the fabric; its ok closes it and opens the fabric's panel.
        [Fact]
        public void TheStoragesPopupOkOpensTheStorage()
        {
            // The popup is opened through an OpenSignal keyed by its manager, with the fabric's
            // kind as argument; only a non-empty description is checked, not its wording.
            new OpenSignal<GoToStatusStoragePopupManager, string>(_container).Open("fabric");
            Assert.False(string.IsNullOrEmpty(_container.Resolve<UIGoToStatusStoragePopup>().Description.text));

            Taps.Tap(_container.Resolve<UIGoToStatusStoragePopup>().OkButton);
            Assert.False(_windows.HasOpen<GoToStatusStoragePopupManager>());
            Assert.True(_windows.HasOpen<BackpackManager>());
        }
    }
}
