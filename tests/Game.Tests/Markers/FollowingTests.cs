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
        [Fact]
        public void TheCompassIconAndAMarkerFollowAsThePlayerMoves()
        {
            EngineLoop.Reset();
            // The player and the settings asset, which the survival installers (still out) bind.
            var player = new GameObject("Player") { tag = "Player" }.AddComponent<Movement>();
            Object.DontDestroyOnLoad(player.gameObject);
            var settings = ScriptableObject.CreateInstance<ExtraSettings>();
            settings.PriorityOnRaft = new List<CompassIconType>();
            settings.LocationIconSettings = new List<SettingsForLocationIcon>();
            ProjectContext.Instance.Container.BindInstance(player);
            ProjectContext.Instance.Container.BindInstance(settings);
            Resources.Load<CompassPanelView>("CompassPanel").GetComponent<RectTransform>().sizeDelta = new Vector2(400, 40);
            // The map scene, which Loading opens, is left for the world as its Play does.
            var host = new Host();
            host.Load(Host.FirstScene);
            host.Run(1);
            host.Load("GameScene");
            var icons = host.Context.Container.Resolve<IconViewsPrefabs>().IconViews;
            icons.Add(Resources.Load<IconViewForLocation>("LocationIcon"));
            icons.Add(Resources.Load<IconViewForSmallLocation>("SmallLocationIcon"));
            var place = new GameObject("Rock");
            place.AddComponent<PlaceSize>().Size = Vector3.one * 10;
            new GameObject("Environment").AddComponent<HouseEnvironmentMarker>().transform.SetParent(place.transform);
            place.transform.position = new Vector3(0, 0, 100);
            host.Context.Container.Resolve<PlaceCreated>().Invoke(place);
            var marker = new GameObject("Marker").AddComponent<RotateToPlayer>();
            marker.transform.position = new Vector3(0, 0, 50);

            host.Run(1);
            var icon = host.Context.Container.Resolve<CompassPanelView>().Place.GetComponentInChildren<AbstractCompassIconView>();
            Assert.Equal(0f, icon.GetComponent<RectTransform>().anchoredPosition.x, 2);
            Assert.Equal(0f, marker.transform.forward.x, 2);

            player.transform.position = new Vector3(100, 0, 0);
            host.Run(1);

            // The place is now 45 degrees to the left: a quarter of the strip left of its middle.
            Assert.Equal(-100f, icon.GetComponent<RectTransform>().anchoredPosition.x, 2);
            Assert.True(marker.transform.forward.x < -0.8f);
        }
    }
}
