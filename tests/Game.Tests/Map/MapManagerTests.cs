/*
 * Opens the map window in the first scene, sends a zoom-in on a stub location, and clicks the
 * start button. The test expects the adventure-start statistic to be counted once. The stub
 * Location implements ILocation with no-op methods and fixed values. The key it checks ends in 3,
 * while the stub's Index is 2.
 */
using Acme.Gui.Controllers;
using Start;
using Statistics;
using Survival.Map;
using Survival.Windows;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;
using Zenject;

namespace Game.Tests.Map
{
    public class MapManagerTests
    {
        private class Location : ILocation
        {
            public string Uid => "lake";
            public void Attach(Transform parent) { }
            public void Detach() { }
            public void Listen() { }
            public void Unlisten() { }
            public Vector3 GetPosition() => Vector3.zero;
            public void SetState(bool state) { }
            public CameraShot FinalShot => CameraShot.Map;
            public int Index => 2;
        }

        [Fact]
        public void TheMapStartsTheZoomedInLocationsLevelAsAMapAdventure()
        {
            EngineLoop.Reset();
            var host = new Host();
            host.Load(Host.FirstScene);
            // One step runs before anything is resolved.
            host.Run(1);
            var container = host.Context.Container;
            // The statistics manager comes from the ProjectContext container, not from the
            // scene's.
            var statistics = ProjectContext.Instance.Container.Resolve<StatisticsManager>();
            container.Resolve<WindowsController>().Open(container.Resolve<MapManager>());

            container.Resolve<MapSignals.ZoomIn>().Send(new Location());
            // The click is simulated with pointer event data from the current EventSystem.
            container.Resolve<MapView>().StartButton.OnPointerClick(new PointerEventData(EventSystem.current));

            Assert.Equal(1, statistics.Get("start_MapAdventure_3"));
        }
    }
}
