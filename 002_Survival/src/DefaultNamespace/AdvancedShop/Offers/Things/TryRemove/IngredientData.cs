/*
 * Ingredients to check, with a callback for when they are enough, plus the placement and recipe
 * uid.
 */
using System;
using Things.Models;

namespace DefaultNamespace.AdvancedShop.Offers.Things.TryRemove
{
    public class IngredientData
    {
        public Ingredient[] Ingredients;
        public Action OnEnough;
        public string Placement;
        public string RecipeUid;
    }
}
