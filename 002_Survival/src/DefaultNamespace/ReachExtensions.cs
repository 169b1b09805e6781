using System;
using System.Collections.Generic;
using System.Linq;

namespace DefaultNamespace
{
    public static class ReachExtensions
    {
        /// <summary>
        /// Whether, going down from the top of the list, an item meets the check.
        /// </summary>
        public static bool ReachTop<T>(this IEnumerable<T> items, Func<T, bool> check) => items.Any(check);
    }
}
