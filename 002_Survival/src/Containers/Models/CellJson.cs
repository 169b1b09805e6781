using System;
using System.Collections.Generic;

namespace Containers.Models
{
    /// <summary>
    /// The player's saved main container: which backpack it is and its cells by index.
    /// </summary>
    [Serializable]
    public class CellJson : StorageJson
    {
        public string Backpack;
        public List<StackJsonCell> Items = new List<StackJsonCell>();
    }
}
