using System.Collections.Generic;
using Things.Models;

namespace Survival.Models
{
    /// <summary>
    /// A station's recipe as a stack: what it makes, how many, and its time (seconds).
    /// </summary>
    public static class StationHelper
    {
        /// <summary>
        /// The recipe of that uid, or the one making that thing; null when none is.
        /// </summary>
        public static LongEntry GetRecipe(List<Recipe> recipes, LongEntry item)
        {
            var recipe = recipes.Find(x => x.Uid == item?.Item || x.Result?.Uid == item?.Item);
            return recipe == null ? null : new LongEntry { Item = recipe.Result.Uid, Count = recipe.Result.Amount, Field = new LongEntry(recipe.Time) };
        }
    }
}
