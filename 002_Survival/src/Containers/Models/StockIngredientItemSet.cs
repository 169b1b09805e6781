using System.Collections.Generic;
using System.Linq;

namespace Containers.Models
{
    /// <summary>
    /// A set of ingredients (thing, amount) against the things held: how many of them are lacking, how many
    /// ingredients none is held of, and whether all are held.
    /// </summary>
    public class StockIngredientItemSet
    {
        public readonly Dictionary<string, int> Ingredients;
        public readonly int Lack;
        public readonly int EmptyCount;

        public StockIngredientItemSet(List<Cell> cells, Things.Models.Ingredient[] ingredients, long count = 1)
        {
            Ingredients = (ingredients ?? new Things.Models.Ingredient[0]).ToDictionary(x => x.Uid, x => (int)(x.Amount * count));
            foreach (var ingredient in Ingredients)
            {
                var held = cells.Where(x => x.Contains(ingredient.Key)).Sum(x => x.Quantity);
                Lack += System.Math.Max(0, ingredient.Value - held);
                if (held == 0)
                    EmptyCount++;
            }
        }

        public IEnumerable<string> Keys => Ingredients.Keys;

        public bool Completed => Lack == 0;
    }
}
