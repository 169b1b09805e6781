using System;
using Things.Models;

namespace Survival.Models
{
    public static class IngredientsExtensions
    {
        extension(Ingredient[] ingredients)
        {
            /// <summary>
            /// The ingredients as entries: each thing's amount by its uid.
            /// </summary>
            public LongEntry[] Longs => Array.ConvertAll(ingredients, x => new LongEntry(x.Amount) { Key = x.Thing });
        }
    }
}
