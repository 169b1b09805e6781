using System.Collections.Generic;
using Data.Location.Places;
using DefaultNamespace;
using DefaultNamespace.Compass.Icons;
using DefaultNamespace.Compass.Icons.IconViews;
using DefaultNamespace.Compass.Panel;
using Markers.WinkSystem.View;
using Start;
using Survival.Views;
using UnityEngine;
using Xunit;
using Zenject;

namespace Game.Tests.Markers
{
    public class FollowingTests
    {
        private readonly Host _host;
        private readonly Movement _player;
        private readonly ExtraSettings _settings;

        public FollowingTests()
        {
            EngineLoop.Reset();
            Resources.Load<CompassPanelView>("CompassPanel").GetComponent<RectTransform>().sizeDelta = new Vector2(400, 40);
            // The map scene, which Loading opens, is left for the world as its Play does.
            _host = new Host();
            _host.Load(Host.FirstScene);
            _host.Run(1);
            _host.Load("GameScene");
            // The scene's player, on the ground (a player in the air sways its view), and the settings asset.
            _player = _host.Context.Container.Resolve<Movement>();
            var ground = new GameObject("Ground").AddComponent<BoxCollider>();
            ground.size = new Vector3(1000, 1, 1000);
            ground.transform.position = new Vector3(0, 0.22f, 0);
            _settings = _host.Context.Container.Resolve<ExtraSettings>();
            _settings.PriorityOnRaft = new List<CompassIconType>();
            _settings.LocationIconSettings = new List<SettingsForLocationIcon>();
        }

        private void AddPlace(Vector3 position)
        {
            var place = new GameObject("Rock");
            place.AddComponent<PlaceSize>().Size = Vector3.one * 10;
            new GameObject("Environment").AddComponent<HouseEnvironmentMarker>().transform.SetParent(place.transform);
            place.transform.position = position;
            _host.Context.Container.Resolve<PlaceCreated>().Invoke(place);
        }

        private AbstractCompassIconView[] ShownIcons() =>
            _host.Context.Container.Resolve<CompassPanelView>().Place.GetComponentsInChildren<AbstractCompassIconView>();

        [Fact]
        public void TheCompassIconAndAMarkerFollowAsThePlayerMoves()
        {
            AddPlace(new Vector3(0, 0, 100));
            var marker = new GameObject("Marker").AddComponent<RotateToPlayer>();
            marker.transform.position = new Vector3(0, 0, 50);

            _host.Run(1);
            var icon = ShownIcons()[0];
            Assert.Equal(0f, icon.GetComponent<RectTransform>().anchoredPosition.x, 2);
            Assert.Equal(0f, marker.transform.forward.x, 2);

            _player.transform.position = new Vector3(100, 0, 0);
            _host.Run(1);

            // The place is now 45 degrees to the left: a quarter of the strip left of its middle.
            Assert.Equal(-100f, icon.GetComponent<RectTransform>().anchoredPosition.x, 2);
            Assert.True(marker.transform.forward.x < -0.8f);
        }

        [Fact]
        public void OfTwoIconsThatCrossOnlyOneIsShown()
        {
            _settings.PixelsCrossHide = 50;
            AddPlace(new Vector3(0, 0, 100));
            AddPlace(new Vector3(30, 0, 100));
            _host.Run(1);
            Assert.Single(ShownIcons());

            _player.transform.position = new Vector3(0, 0, 90);
            _host.Run(1);
            Assert.Equal(2, ShownIcons().Length);
        }

        // The places the world lays at its start (once the tutorial is done: the player takes off) show on the compass: those straight ahead of the player cross, so one icon shows, in the middle;
        // from the side they lie to the player's left.
        [Fact]
        public void ThePlacesTheWorldLaysAtItsStartShowOnTheCompass()
        {
            // Away on the raft the places' icons go before a house's drop, which crosses them too.
            _settings.PriorityOnRaft.Add(CompassIconType.SmallLocation);
            Map.WorldStartTests.TakeOff(_host.Context.Container);
            _host.Run(1);
            var icon = Assert.Single(ShownIcons());
            Assert.Equal(0f, icon.GetComponent<RectTransform>().anchoredPosition.x, 2);

            _player.transform.position = new Vector3(100, 0, 0);
            _host.Run(1);
            var side = ShownIcons();
            Assert.NotEmpty(side);
            Assert.All(side, shown => Assert.True(shown.GetComponent<RectTransform>().anchoredPosition.x < 0));
        }
    }
}
