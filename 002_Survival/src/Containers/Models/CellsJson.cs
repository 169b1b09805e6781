using System;
using System.Collections.Generic;
using Things.Models;

namespace Containers.Models
{
    /// <summary>
    /// A saved cell storage: its size, open cells and the item of each filled cell by index.
    /// </summary>
    [Serializable]
    public class CellsJson : StorageJson
    {
        public int Unlocked;
        public int Length;
        public List<CellsJsonEntry> Items = new List<CellsJsonEntry>();
    }

    [Serializable]
    public class CellsJsonEntry
    {
        public int Index;
        public Item Value;
    }
}
