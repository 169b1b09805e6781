/*
 * Chooses a gift on the Christmas tree's panel. The station carries the ChristmasGifts model, and
 * the tree view is given a toy, "star", at index 0 and a gift, "box", at index 1. Listen is called
 * before the press so that the manager reacts to it. Pressing index 1 must leave "box" as the
 * station instance's collected items and turn the title green. It must also record a count of 1
 * for that toy in the storage of gifts to collect.
 */
using System.Collections.Generic;
using DefaultNamespace;
using Start;
using Survival.Components;
using Survival.Controllers;
using Survival.Map;
using Survival.Models;
using Survival.Views.Panels;
using Survival.Windows.Panels;
using Things.Models;
using UnityEngine;
using Xunit;

namespace Game.Tests.Crafting
{
    public class ChristmasTreeTests
    {
        // The tree's panel listens to the station that runs on the gifts; a gift pressed on the tree is
        // chosen (cell 6 of the station's state), kept to collect, and the title turns green.
        [Fact]
        public void AGiftPressedOnTheTreeIsChosenAndKeptToCollect()
        {
            EngineLoop.Reset();
            var host = new Host();
            host.Load("GameScene");
            var container = host.Context.Container;
            var gifts = container.Resolve<ChristmasGifts>();
            container.Resolve<Stations>().List = new List<Station> { new Station
            {
                Uid = "tree", Kind = "christmas", Recipes = new StationRecipe[0], Entries = new LongEntry[0],
                Models = new List<ScriptableObject> { gifts }
            } };
            var component = new GameObject("Tree").AddComponent<UIStationComponent>();
            JsonUtility.FromJsonOverwrite("{\"_station\":\"christmas\"}", component);
            var stations = container.Resolve<StationManager>();
            stations.Add(component, Vector3.zero);
            var view = container.Resolve<UIChristmasPanel>();
            JsonUtility.FromJsonOverwrite("{\"_toys\":[{\"type\":\"toy\",\"id\":\"star\"},{\"type\":\"gift\",\"id\":\"box\"}]}", view.treeView);

            container.Resolve<ChristmasManager>().Listen();
            view.treeView.Press(1);

            // Only the pressed gift is collected; the toy at index 0 is not.
            Assert.Equal(new[] { "box" }, stations.FindInstance(component.Uid).GetCollected());
            Assert.Equal(Color.green, view.title.color);
            // The storage is keyed by the tree view's entry at index 1, the pressed gift.
            Assert.Equal(1, Store.StorageHolder.StorageToCollectGifts<Info>().Objects[view.treeView[1]]);
        }
    }
}
