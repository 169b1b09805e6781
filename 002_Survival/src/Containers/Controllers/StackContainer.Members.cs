using System.Collections.Generic;
using Containers.Models;

namespace Containers.Controllers
{
    public partial class StackContainer
    {
        private Dictionary<int, Cell> Items => _items;
    }
}
