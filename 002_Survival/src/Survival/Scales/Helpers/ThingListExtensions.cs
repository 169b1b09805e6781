using System.Collections.Generic;
using System.Linq;

namespace Survival.Scales.Helpers
{
    public static class ThingListExtensions
    {
        /// <summary>
        /// The last of the ids that the held things include (null when none is held).
        /// </summary>
        public static string LastThing(this List<string> ids, List<string> things) => ids.LastOrDefault(things.Contains);
    }
}
