using System.Linq;
using Containers.Controllers;
using Game.Tests.Inventory;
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

            Assert.False(inventory.IsEnoughResourcesForRecipe(raft));
            inventory.Put("stone", 1);
            Assert.True(inventory.IsEnoughResourcesForRecipe(raft));

            // The recipe panel marks each ingredient the storage holds enough of; those are taken.
            foreach (var ingredient in raft.Ingredients)
                ingredient.IsEnoughResources = ingredient.Quantity <= inventory.Count(ingredient.ThingType);
            new ContainersProxy().RemoveItems(raft.Ingredients, inventory, "workbench", "raft");

            Assert.Equal(3, inventory.Count("wood"));
            Assert.Equal(0, inventory.Count("stone"));
            Assert.False(inventory.IsEnoughResourcesForRecipe(raft));
        }
    }
}
