/*
 * Checks AvailablePlaces as loaded from saved JSON. An anchor is offered only while its owning
 * region is open, islands are looked up by archipelago and island index, and visits are recorded
 * on anchors and islands. Opening a region afterwards adds its anchors to the ones on offer.
 */
using Survival.GlobalMap.Data;
using Survival.Islands.Data;
using UnityEngine;
using Xunit;

namespace Game.Tests.Map
{
    public class AvailablePlacesTests
    {
        [Fact]
        public void TheSavedPlacesOfferTheAnchorsOfOpenRegionsAndMarkVisits()
        {
            var places = JsonUtility.FromJson<AvailablePlaces>(
                "{\"_islands\":[{\"Index\":{\"Archipelago\":0,\"Island\":3},\"IsOpen\":true}]," +
                "\"_anchors\":[{\"UID\":10,\"RegionOwnerUID\":1},{\"UID\":20,\"RegionOwnerUID\":2}]," +
                "\"_regions\":[{\"UID\":1,\"IsOpen\":true},{\"UID\":2}]}");

            // Anchor 10 belongs to open region 1; anchor 20's region 2 has no IsOpen in the JSON,
            // so it is closed by default.
            Assert.Equal(new[] { 10 }, places.GetAvailableAnchors());
            Assert.True(places.IslandIsOpen(new Index(0, 3)));
            Assert.False(places.IslandIsOpen(new Index(0, 4)));

            // Anchor 20 is visited with its owning region 2. Anchor 10 is passed with region 99,
            // which does not own it, and only 20 is then reported as visited.
            places.VisitAnchor(20, 2);
            places.VisitAnchor(10, 99);
            Assert.Equal(new[] { 20 }, places.GetVisitedAnchors());
            Assert.True(places.VisitIsland(new Index(0, 3)));
            Assert.True(places.GetIsland(new Index(0, 3)).IsVisit);

            places.SetRegionOpen(2);
            // After region 2 opens, both anchors are offered, in the order they were saved.
            Assert.Equal(new[] { 10, 20 }, places.GetAvailableAnchors());
        }
    }
}
