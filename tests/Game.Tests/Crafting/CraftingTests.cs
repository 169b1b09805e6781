/*
 * Checks crafting arithmetic without a scene. A plain inventory is checked against a recipe and
 * then emptied of its ingredients through ContainersProxy. A Manufacture turns its input into
 * output according to the time passed in. Every assert can be traced from the amounts put in.
 */
using System.Linq;
using Containers.Controllers;
using Game.Tests.Inventory;
using Manufactures;
using Survival.Models;
using Things.Models;
using Xunit;

namespace Game.Tests.Crafting
{
    public class CraftingTests
    {
        [Fact]
        public void ARecipeIsCraftedWhenTheStorageHoldsItsResourcesAndTheyAreTaken()
        {
            InventoryTests.Database();
            var inventory = InventoryTests.Inventory(InventoryTests.Cells(3));
            inventory.Put("wood", 25);
            inventory.Put("stone", 1);
            var raft = new Recipe
            {
                Uid = "raft",
                Ingredients = new[] { new Ingredient { Thing = "wood", Amount = 22 }, new Ingredient { Thing = "stone", Amount = 2 } }
            };

            // With 25 wood but one stone against the recipe's two, the check fails; adding a
            // second stone makes it pass.
            Assert.False(inventory.IsEnoughResourcesForRecipe(raft));
            inventory.Put("stone", 1);
            Assert.True(inventory.IsEnoughResourcesForRecipe(raft));

            // The recipe panel marks each ingredient the storage holds enough of; those are taken.
            foreach (var ingredient in raft.Ingredients)
                ingredient.IsEnoughResources = ingredient.Quantity <= inventory.Count(ingredient.ThingType);
            // Taking the ingredients leaves 25 - 22 = 3 wood and 2 - 2 = 0 stone, so the same
            // recipe no longer fits.
            new ContainersProxy().RemoveItems(raft.Ingredients, inventory, "workbench", "raft");

            Assert.Equal(3, inventory.Count("wood"));
            Assert.Equal(0, inventory.Count("stone"));
            Assert.False(inventory.IsEnoughResourcesForRecipe(raft));
        }

        [Fact]
        public void AStationMakesItsRecipeFromItsInputIntoItsOutputAndStopsWhenTheResourcesRunShort()
        {
            var items = InventoryTests.Database();
            var input = InventoryTests.Cells(2);
            var output = InventoryTests.Cells(1);
            output[0].SetStackSize(10);
            input[0].Put(items.Get("wood"), 7);
            var recipe = new StationRecipe
            {
                Uid = "stone", Duration = 10,
                Consume = new[] { new Ingredient { Thing = "wood", Amount = 2 } },
                Result = new[] { new Ingredient { Thing = "stone", Amount = 1 } }
            };
            recipe.Inject(items);
            var manufacture = new Manufacture { Recipe = recipe, Input = input, Output = output, Progress = new LongEntry() };

            // Seven wood at two per make gives three whole steps: 7 / 2 = 3, with one wood over.
            Assert.Equal(3, manufacture.CalculateSteps());
            // With a duration of 10, a time of 25 covers two makes and keeps 5 as progress: 7 - 4
            // = 3 wood and two stones.
            Assert.Equal(2, manufacture.Execute(25));
            Assert.Equal(3, input[0].Quantity);
            Assert.Equal(2, output[0].Quantity);
            Assert.Equal(5, manufacture.Progress.Value);
            // The kept 5 plus 5 more completes a third make, which leaves one wood and three
            // stones.
            Assert.Equal(1, manufacture.Execute(5));

            // One wood is short of the recipe: nothing more is made or taken, and no progress is kept.
            Assert.Equal(0, manufacture.Execute(10));
            Assert.Equal(1, input[0].Quantity);
            Assert.Equal(3, output[0].Quantity);
            Assert.Equal(0, manufacture.Progress.Value);
        }
    }
}
