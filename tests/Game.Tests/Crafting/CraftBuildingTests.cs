/*
 * Drives the studied-recipe screen through its own buttons, reached by reflection. A build recipe
 * with no study time is studied and crafted, and the builder is left holding that construction's
 * view. An item recipe with a study time is studied, then finished by a video. Its craft button
 * appears only once an ad is marked filled and preloaded. Crafting that item with the backpack
 * full takes none of its ingredients. The ad flag and the build cache are shared, so both are
 * reset at the end.
 */
using System.Reflection;
using Construct.Model;
using Advertising.Enums;
using DefaultNamespace;
using DefaultNamespace.Data;
using Game.Tests.Inventory;
using GoogleMobileAds.Api;
using NewBuild.GameDesignerData;
using Survival.Drag.PlayerBackpacks;
using Survival.Signals;
using Survival.Views.Panels;
using Survival.Widgets.UI.Button;
using Survival.Windows.Panels;
using Things.Enums;
using Things.Models;
using UnityEngine;
using Xunit;

namespace Game.Tests.Crafting
{
    public class CraftBuildingTests
    {
        /// <summary>
        /// Reads a private instance field of the object's runtime type; GetField returns null for a
        /// missing name, so a misspelt name throws a NullReferenceException here.
        /// </summary>
        static object Field(object target, string name) =>
            target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);

        // The studied recipe's screen: a recipe is studied first (one of no time at once, another until a video speeds it
        // up); a building crafted from the player's things starts the search of its place (the construction is previewed
        // for the Build activity); an item whose result doesn't fit takes nothing.
        [Fact]
        public void AStudiedBuildingCraftedStartsItsPlaceSearchAndAnItemThatDoesntFitTakesNothing()
        {
            var scene = AddItemsTests.World();
            // The chest must be known both as a construction id and, below, as a construction
            // value with its size, for the place search to start.
            JsonUtility.FromJsonOverwrite("{\"_list\":[{\"Uid\":\"chest\"}]}", scene.Resolve<Constructions>());
            scene.Resolve<NewConstructions>().Constructions.Add(new NewConstructionsValue
                { Uid = "chest", Type = NewConstructionTypes.Ordinary, Size = new Vector3(5f, 5f, 5f), nodeSize = 15f });
            var materials = scene.Resolve<PlayerBackpacksManager>().PlayerContainer;
            var manager = scene.Resolve<CraftStudiedInfoManager>();
            // Attach and Listen set up the manager's panel and subscribe it to recipe selection;
            // RecipeSelect below has no effect without them.
            manager.Attach(new GameObject("Crafting").transform);
            manager.Listen();
            var recipePanel = Field(scene.Resolve<UICraftStudiedInfoPanel>(), "_showRecipePanel");
            var panel = Field(recipePanel, "_craft");
            // The prefab's slot row is replaced with one instantiated result slot, matching the
            // single wood ingredient of every recipe made below.
            panel.GetType().GetField("_slots", BindingFlags.Instance | BindingFlags.NonPublic) // one ingredient's row
                .SetValue(panel, new[] { Object.Instantiate(Resources.Load<UIUpgradableResultSlot>("Prefabs/UI/ResultSlot")) });
            var craft = (UISimpleButton)Field(panel, "_buttonCraftEnabled");
            var study = (UISimpleButton)Field(Field(recipePanel, "_study"), "_study");
            var studying = (Component)Field(recipePanel, "_studyInProgress");
            // Every recipe costs 2 wood and yields 1 of its uid; time defaults to 0, so it can be
            // studied at once.
            Recipe Recipe(string result, RecipeClass kind, int time = 0) => new Recipe { Uid = result, Kind = kind, Time = time,
                Result = new Ingredient { Thing = result, Amount = 1 }, Ingredients = new[] { new Ingredient { Thing = "wood", Amount = 2 } } };
            try
            {
                materials.Put("wood", 2);
                scene.Resolve<RecipeSelect>().Invoke(Recipe("chest", RecipeClass.Build));
                // The craft button stays hidden until the recipe is studied.
                Assert.False(craft.gameObject.activeSelf);
                Taps.Tap(study);
                Taps.Tap(craft);
                EngineLoop.Frame();
                // The 2 wood put in are both used up.
                Assert.Equal(0, materials.Count("wood"));
                Assert.Equal("chest", scene.Resolve<NewBuildProxyBuilder>()._constructionView.Model.Uid);

                materials.Put("stone", 150);
                materials.Put("wood", 20);
                // Studied for a minute, a video watched ends the study.
                scene.Resolve<RecipeSelect>().Invoke(Recipe("stone", RecipeClass.Items, 60));
                Taps.Tap(study);
                Assert.True(studying.gameObject.activeSelf);
                Taps.Tap((UISimpleButton)Field(studying, "_speedUpForVideo"));
                // The speed-up tap alone is not enough: with no ad loaded the craft button stays
                // hidden.
                Assert.False(craft.gameObject.activeSelf);
                TestAds.Fill = true;
                scene.Resolve<AdvertiseShow>().Preload(AdvertiseType.Video);
                // Once an ad can fill, the preload completes the video and the study ends.
                Assert.True(craft.gameObject.activeSelf);
                // Every cell full, a stone crafted has no room: the wood stays.
                EngineLoop.Frame();
                Taps.Tap(craft);
                // 150 stone and 20 wood are expected to fill every cell. The stone result finds no
                // room, so both counts are unchanged.
                Assert.Equal((20, 150), (materials.Count("wood"), materials.Count("stone")));
            }
            finally
            {
                // Both are shared, so they are reset here even if an assertion fails.
                TestAds.Fill = false;
                NewCache.AllNewBuilds.Clear();
            }
        }
    }
}
