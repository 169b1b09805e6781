using System.Collections.Generic;
using Containers.Models;
using Things.Models;

namespace Containers.Controllers
{
    public partial class StackContainer
    {
        private Dictionary<int, Cell> Items => _items;

        /// <summary>
        /// Whether the container holds at least that many of the thing.
        /// </summary>
        public bool IsContainsCount(ThingType value, int count) => Count(value) >= count;
    }
}
