using System.Linq;
using DefaultNamespace;
using DefaultNamespace.ModernQuestsSystem.Signals;
using Game.Tests.Hud;
using Location.Places.Houses;
using UnityEngine;
using Xunit;
using Zenject;

namespace Game.Tests.Map
{
    public class WorldStartTests
    {
        /// <summary>
        /// The world from the start once the tutorial is done: the player takes off (the take-off step's key), which ends
        /// the tutorial's quest, the last of the tutorial.
        /// </summary>
        private static DiContainer WorldAfterTutorial()
        {
            var scene = HudControlsTests.SceneWithActionButtons();
            TakeOff(scene);
            return scene;
        }

        internal static void TakeOff(DiContainer scene)
        {
            Input.SetKey(KeyCode.E, true);
            EngineLoop.Frame();
            Input.SetKey(KeyCode.E, false);
            EngineLoop.Frame();
            Assert.True(scene.Resolve<TutorialDone>().Value);
        }

        // The shipped places: seven along the path, the villages with their chest and grave houses, each house given
        // its kind of drop by its village.
        [Fact]
        public void TheWorldLaysItsPlacesAndAVillagesHousesGetTheirDrop()
        {
            var scene = WorldAfterTutorial();

            var places = scene.Resolve<PlaceChecker>().GetAll();
            Assert.Equal(new[] { 15f, 40f, 70f, 100f, 130f, 160f, 190f }, places.Select(p => p.Center.z));
            var village = places[0].Transform;
            Assert.Equal("village", village.name);
            var houses = village.GetComponentsInChildren<HouseComponent>();
            Assert.Equal(new[] { "chest_house", "grave_house" }, houses.Select(h => h.Name));
            Assert.Equal(new[] { "wood", "wood" }, houses[0].Drop["15_village"]);
            Assert.Equal(new[] { "stone" }, houses[1].Drop["15_village"]);
        }

        // Once the places are made a garden bed is laid beside the path: its bushes come up a few a frame (the layout is
        // random) until the bed is whole.
        [Fact]
        public void AGardenbedIsLaidBesideThePathAndGrowsFrameByFrame()
        {
            var scene = WorldAfterTutorial();
            int Bushes() => Object.FindObjectsOfType<Transform>().Count(t => t.name.StartsWith("bush"));

            EngineLoop.Frame();
            var first = Bushes();
            Assert.All(Object.FindObjectsOfType<Transform>().Where(t => t.name.StartsWith("bush")),
                t => Assert.True(Mathf.Abs(t.position.z) > 20f, t.position.ToString()));
            for (var i = 0; i < 100; i++)
                EngineLoop.Frame();
            var whole = Bushes();
            EngineLoop.Frame();
            Assert.True(0 < first && first < whole, first + " of " + whole);
            Assert.Equal(whole, Bushes());

            // Flown onto the tile past the inner layers, the next bed is laid after this one, on each side beyond it.
            var bed = Object.FindObjectsOfType<Transform>().Where(t => t.name.StartsWith("bush")).ToList();
            scene.Resolve<LocationInstaller.RegenerateLocation>().Fire(scene.Resolve<LocationSettings>().InnerLayers * 2 + 1);
            for (var i = 0; i < 100; i++)
                EngineLoop.Frame();
            var next = Object.FindObjectsOfType<Transform>().Where(t => t.name.StartsWith("bush")).Except(bed).ToList();
            Assert.NotEmpty(next);
            Assert.All(next, t => Assert.True(bed.Where(f => f.position.z * t.position.z > 0).All(f => f.position.x < t.position.x), t.position.ToString()));
        }
    }
}
