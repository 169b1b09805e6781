using System.Collections.Generic;
using System.Reflection;
using Acme.Gui.Signals;
using Containers.Controllers;
using Game.Tests.Inventory;
using Start;
using Statistics.Signals;
using Survival.Drag.PlayerBackpacks;
using Survival.Signals;
using Survival.Views.Panels;
using Survival.Widgets.Craft;
using Survival.Widgets.UI.Button;
using Survival.Windows;
using Things.Models;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests.Crafting
{
    public class CraftInfoPanelTests
    {
        // The crafting window shows the recipe picked in its info panel; its craft button starts the
        // craft only while the materials hold its ingredients and a unique result isn't on the belt; the craft
        // makes its result.
        [Fact]
        public void TheInfoPanelShowsThePickedRecipeAndCraftsItOnlyWithItsIngredients()
        {
            EngineLoop.Reset();
            var host = new Host();
            host.Load("GameScene");
            Inventory.AddItemsTests.EmptyBag(host.Context.Container);
            var container = host.Context.Container;
            JsonUtility.FromJsonOverwrite(JsonUtility.ToJson(InventoryTests.Database()), container.Resolve<Items>());
            var raft = new Recipe { Uid = "raft", Result = new Ingredient { Thing = "stone", Amount = 1 },
                Ingredients = new[] { new Ingredient { Thing = "wood", Amount = 2 } } };
            container.Resolve<Items>().Recipes.Add(raft);
            var backpacks = container.Resolve<PlayerBackpacksManager>();
            var materials = backpacks.PlayerContainer; // the backpack is shown: materials are counted there
            Assert.True(materials.Put("wood", 2));
            new OpenSignal<CraftingStudiedManager, CraftingStudiedManager.CraftOpenValue>(container).Open(new CraftingStudiedManager.CraftOpenValue());
            container.Resolve<RecipeSelect>().Invoke(raft);
            var view = container.Resolve<UICraftInfoPanel>();
            T Field<T>(string name) => (T)typeof(UICraftInfoPanel).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view);
            Assert.False(string.IsNullOrEmpty(Field<Text>("_description").text));
            var craft = Field<UICraftButton>("_craftButton");

            var started = new List<string>();
            container.Resolve<StatisticsInc>().Listen(started.Add);

            // One wood short, the craft is refused.
            materials.Remove("wood", 1);
            craft.OnClick();
            Assert.Empty(started);

            materials.Put("wood", 1);
            container.Resolve<RecipeSelect>().Invoke(raft);
            craft.OnClick();
            Assert.Equal(new[] { nameof(StatisticsType.CraftingSpinCount) }, started);
            // The crafting queue takes the wood and, the recipe's time gone, gives the stone.
            EngineLoop.Frame();
            Assert.Equal((0, 1), (materials.Count("wood"), materials.Count("stone")));

            // A unique result already on the belt is not made again: the panel tells why.
            raft.Result.Item = container.Resolve<Items>().Get("stone");
            raft.Result.Item.Single = true;
            Assert.True(backpacks.GetBelt().Put("stone", 1));
            materials.Put("wood", 2);
            container.Resolve<RecipeSelect>().Invoke(raft);
            Field<UISimpleButton>("_inventoryButton").OnClick();
            craft.OnClick();
            Assert.Single(started);
            Assert.False(string.IsNullOrEmpty(Field<Text>("_created").text));
        }
    }
}
