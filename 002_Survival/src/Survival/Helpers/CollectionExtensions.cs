using System.Collections.Generic;
using System.Linq;

namespace Survival.Helpers
{
    public static class CollectionExtensions
    {
        /// <summary>
        /// True for a null collection or one with no items.
        /// </summary>
        public static bool IsNullOrEmpty<T>(this IEnumerable<T> items) => items == null || !items.Any();
    }
}
