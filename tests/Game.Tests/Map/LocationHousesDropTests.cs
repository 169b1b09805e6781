/*
 * Checks that LocationDropGenerator gives items only to houses of the kinds listed in the
 * location's drop data. The village holds a BUILDS child with three houses of kinds Food, Grave
 * and Chest, each set through JSON on its private drop subtype. All three are marked, and
 * generation runs under key "40". The drops are then stored per house under "40_village", and the
 * Food house, with no table, gets nothing.
 */
using System.Linq;
using Data.Location.Data;
using DefaultNamespace.LocationDrop;
using Location.Places.Houses;
using Start;
using UnityEngine;
using Xunit;

namespace Game.Tests.Map
{
    public class LocationHousesDropTests
    {
        [Fact]
        public void ALocationsChestAndGraveHousesGetTheirKindsOfDropAndTheOtherHousesNone()
        {
            EngineLoop.Reset();
            var host = new Host();
            host.Load("GameScene");
            var container = host.Context.Container;
            // UniqueQuantity sets how many items a house gets from its table: two axes for one
            // kind and a single bone for the other.
            JsonUtility.FromJsonOverwrite("{\"_data\":[{\"LocationName\":\"village\",\"Houses\":[" +
                "{\"HouseType\":7,\"UniqueQuantity\":2,\"DropTable\":[{\"Item\":\"axe\",\"Types\":[7]}]}," +
                "{\"HouseType\":8,\"UniqueQuantity\":1,\"DropTable\":[{\"Item\":\"bone\",\"Types\":[8]}]}]}]}", container.Resolve<LocationDropData>());
            var village = new GameObject("village");
            var builds = new GameObject("BUILDS");
            builds.transform.SetParent(village.transform);
            var houses = new[] { LocationHouseType.Food, LocationHouseType.Grave, LocationHouseType.Chest }.Select(kind =>
            {
                var house = new GameObject("house").AddComponent<HouseComponent>();
                // The enum is written as its int, so JsonUtility can set the private _dropSubType.
                JsonUtility.FromJsonOverwrite("{\"_dropSubType\":" + (int) kind + "}", house);
                house.transform.SetParent(builds.transform);
                return house;
            }).ToArray();
            var generator = village.AddComponent<LocationDropGenerator>();
            // Indices 0, 1 and 2 mark all three houses, in the order they were parented under
            // BUILDS.
            generator.MarkedBuildings.AddRange(new[] { 0, 1, 2 });
            // AddComponent does not inject dependencies, so the generator is injected from the
            // scene container before Generate is called.
            container.Inject(generator);

            generator.Generate(village, "40");

            // The key joins the "40" passed to Generate and the location's name: "40_village".
            Assert.Equal(new[] { "axe", "axe" }, houses[2].Drop["40_village"]);
            Assert.Equal(new[] { "bone" }, houses[1].Drop["40_village"]);
            Assert.True(houses[2].Generated && houses[1].Generated);
            // The Food house is marked but has no table, so it is not generated and its drop
            // dictionary stays empty.
            Assert.False(houses[0].Generated);
            Assert.Empty(houses[0].Drop);
        }
    }
}
