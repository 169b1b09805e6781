using System.Linq;
using Markers;
using Markers.Models;
using Markers.Signals;
using Start;
using Survival.Views.Panels;
using UnityEngine;
using Xunit;

namespace Game.Tests.Markers
{
    public class HudMarkerTests
    {
        [Fact]
        public void AnAnnouncedMarkerIsDrawnOverItsTargetFollowsItAndGoesWhenTakenOff()
        {
            EngineLoop.Reset();
            var host = new Host();
            host.Load(Host.FirstScene);
            host.Run(1);
            host.Load("GameScene");
            // The HUD the game opens on shows its panels.
            host.Run(2);
            var container = host.Context.Container;
            var view = container.Resolve<UIHudMarkerView>();
            var pointer = container.Resolve<UiPointer>();
            var marker = new Marker { Uid = "drop1", Position = new Vector3(0, 0, 10) };
            UIMarkerPanel Panel() => view.GetComponentsInChildren<UIMarkerPanel>(true).SingleOrDefault(p => p.transform.localScale.x > 1);

            container.Resolve<ListenMarker>().Dispatch(marker);
            host.Run(62);
            Assert.Equal(Camera.main.WorldToScreenPoint(marker.Position), Panel().transform.position);

            // The marker's target moves and the pointer with the player: the marker is drawn there.
            marker.GetEntry<Vector3Entry>().SetValue(new Vector3(5, 0, 10));
            pointer.transform.position = Vector3.right;
            host.Run(62);
            Assert.Equal(Camera.main.WorldToScreenPoint(new Vector3(5, 0, 10)), Panel().transform.position);

            // The target moves on while the player stands still and no marker comes or goes: it is redrawn there too.
            marker.GetEntry<Vector3Entry>().SetValue(new Vector3(-5, 0, 10));
            host.Run(62);
            Assert.Equal(Camera.main.WorldToScreenPoint(new Vector3(-5, 0, 10)), Panel().transform.position);

            // Far off the origin, with the player there and the camera close over it, the scene marker is hidden: its
            // object is seen.
            marker.GetEntry<Vector3Entry>().SetValue(new Vector3(0, 0, 40));
            pointer.transform.position = new Vector3(0, 0, 40);
            Camera.main.transform.position = new Vector3(0, 20, 40);
            host.Run(62);
            Assert.Null(Panel());

            container.Resolve<UnlistenMarker>().Dispatch(marker);
            host.Run(1);
            Assert.Null(Panel());
        }
    }
}
