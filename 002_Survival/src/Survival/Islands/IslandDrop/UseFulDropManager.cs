/*
 * Builds the list of unique items the player does not yet hold in full, one of each, from the
 * items database and the player's backpack.
 */
using System.Collections.Generic;
using System.Linq;
using DefaultNamespace;
using Things.Models;
using DropContainers;
using Survival.Controllers;
using Survival.Drag.PlayerBackpacks;

namespace Survival.Islands.IslandDrop
{
    public class UseFulDropManager
    {
        readonly NewBuildProxyHelper _builder;
        readonly Items _itemsDb;
        readonly PlayerBackpacksManager _playerBackpacksManager;

        public List<ItemForAdd> GetIfNeededUsefulItems()
        {
            var result = new List<ItemForAdd>(3);
            var recipes = _itemsDb.GetUnique();
            // Each unique recipe whose item is not fully stocked adds one ItemForAdd with quantity
            // 1; the capacity of 3 is only a starting size.
            result.AddRange(from item in recipes where !PlayerAlreadyHasAllThings(item) select new ItemForAdd(item.Uid, 1));

            return result;
        }

        string BuildingForBuild()
        {
            var buildRecipe = _builder.GetRecipe();
            var res = buildRecipe.resourceParticleEffects.FirstOrDefault();
            return res;
        }

        bool PlayerAlreadyHasAllThings(Recipe recipe)
        {
            var backpack = _playerBackpacksManager.PlayerContainer;
            var necessaryIngredient = _itemsDb.GetItemForId(recipe.Uid);
            if (necessaryIngredient == null)
                return false;
            
            var quantity = backpack.Count(recipe.Uid);
            var maxQuantity = _itemsDb.GetStackSize(recipe.Uid);

            // Counts as full only at exactly one stack: with a stack size of 5, 5 in the backpack
            // is full while 4 or 6 are not. An id missing from the items database is never full.
            return quantity == maxQuantity;
        }
    }
}
