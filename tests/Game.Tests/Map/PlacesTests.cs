/*
 * Sets the location data's private lists by reflection. There is one small group with Beach (no
 * condition) and Cave (condition torch), and a story location Wreck that starts on boat and ends
 * on sail. Statistics events fired through StatisticsHappened then decide what GetNextPlace
 * returns: Beach, Wreck, Beach again, and then Cave.
 */
using System.Collections.Generic;
using System.Reflection;
using DefaultNamespace.Places;
using DefaultNamespace.Places.NewPlaces.Data;
using Start;
using Statistics.Signals;
using UnityEngine;
using Xunit;

namespace Game.Tests.Map
{
    public class PlacesTests
    {
        /// <summary>
        /// The field is looked up on the target's runtime type and must be declared there as a
        /// private instance field.
        /// </summary>
        private static void Set(object target, string field, object value) =>
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);

        [Fact]
        public void AStoryPlaceIsPlannedByItsConditionUntilItEndsAndAConditionPermitsAnOrdinaryPlace()
        {
            EngineLoop.Reset();
            var host = new Host();
            host.Load("GameScene");
            var container = host.Context.Container;
            var data = container.Resolve<NewLocationData>();
            Set(data, "_data", new List<NewLocationTypeValue> { new NewLocationTypeValue { Type = NewLocationsType.Small, TypeChance = 1,
                Locations = new List<NewLocationValue> { new NewLocationValue { Uid = "Beach" },
                    new NewLocationValue { Uid = "Cave", SpawnChance = 1, Condition = "torch" } } } });
            Set(data, "_story", new List<NewStoryLocationValue> { new NewStoryLocationValue { Uid = "Wreck", RepeatCount = 2,
                StartCondition = "boat", EndCondition = "sail" } });
            var places = container.Resolve<IPlaceManager>();
            var statistics = container.Resolve<StatisticsHappened>();

            // Before any event, torch has not happened and Wreck has not started, so Beach is
            // returned.
            Assert.Equal("Beach", places.GetNextPlace());
            statistics.Invoke("boat", 1);
            // boat meets Wreck's start condition, and the story place comes first.
            Assert.Equal("Wreck", places.GetNextPlace());
            statistics.Invoke("sail", 1);
            statistics.Invoke("boat", 1);
            // After sail ends Wreck, another boat no longer brings it back, and Beach is returned
            // again.
            Assert.Equal("Beach", places.GetNextPlace());
            statistics.Invoke("torch", 1);
            // Once torch has happened, Cave is returned.
            Assert.Equal("Cave", places.GetNextPlace());
        }
    }
}
