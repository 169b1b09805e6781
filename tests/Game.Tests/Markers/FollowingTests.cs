using DefaultNamespace.Compass.Icons.IconViews;
using DefaultNamespace.Compass.Panel;
using Markers.WinkSystem.View;
using Survival.Views;
using Survival.Views.UIView;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;
using Zenject;

namespace Game.Tests.Markers
{
    public class FollowingTests
    {
        private static AbstractCompassIconView[] ShownIcons(DiContainer scene) =>
            scene.Resolve<CompassPanelView>().Place.GetComponentsInChildren<AbstractCompassIconView>();

        private static void Frames(int count)
        {
            for (var i = 0; i < count; i++)
                EngineLoop.Frame();
        }

        // The places the world lays at its start (once the tutorial is done: the player takes off) show on the compass:
        // straight ahead of the player they cross, so one icon shows, in the middle; the move stick dragged right walks
        // the player aside, and the places lie to his left.
        [Fact]
        public void ThePlacesTheWorldLaysAtItsStartShowOnTheCompassAndFollowAsThePlayerWalks()
        {
            var scene = Hud.HudControlsTests.SceneWithActionButtons();
            Map.WorldStartTests.TakeOff(scene);
            EngineLoop.Frame();
            var icon = Assert.Single(ShownIcons(scene));
            Assert.Equal(0f, icon.GetComponent<RectTransform>().anchoredPosition.x, 2);

            var stick = scene.Resolve<UIHudControlsPanel>().MoveTouchpad.gameObject;
            ExecuteEvents.Execute(stick, new PointerEventData(EventSystem.current) { position = new Vector2(100f, 100f) }, ExecuteEvents.pointerDownHandler);
            ExecuteEvents.Execute(stick, new PointerEventData(EventSystem.current) { position = new Vector2(200f, 100f) }, ExecuteEvents.dragHandler);
            Frames(60);
            ExecuteEvents.Execute(stick, new PointerEventData(EventSystem.current), ExecuteEvents.pointerUpHandler);
            EngineLoop.Frame();

            Assert.True(scene.Resolve<Movement>().transform.position.x > 0.5f);
            var side = ShownIcons(scene);
            Assert.NotEmpty(side);
            Assert.All(side, shown => Assert.True(shown.GetComponent<RectTransform>().anchoredPosition.x < -1f));
        }

        // A marker turns its face toward the player wherever he goes (nothing of the world makes one yet: see the README).
        [Fact]
        public void AMarkerTurnsToThePlayerAsHeMoves()
        {
            var scene = Hud.HudControlsTests.SceneWithActionButtons();
            var player = scene.Resolve<Movement>().transform;
            var marker = new GameObject("Marker").AddComponent<RotateToPlayer>();
            marker.transform.position = player.position + new Vector3(0, 0, 50);
            EngineLoop.Frame();
            Assert.Equal(0f, marker.transform.forward.x, 2);

            player.position += new Vector3(100, 0, 0);
            EngineLoop.Frame();
            Assert.True(marker.transform.forward.x < -0.8f);
        }
    }
}
