using System;
using System.Collections.Generic;

namespace Containers.Models
{
    /// <summary>
    /// A saved stack storage: its size, open cells and the content of each cell by index.
    /// </summary>
    [Serializable]
    public class StackJson : StorageJson
    {
        public int Length;
        public int Unblocked;
        public List<StackJsonCell> Items = new List<StackJsonCell>();
    }

    [Serializable]
    public class StackJsonCell
    {
        public int Index;
        public CellContent Value;
    }
}
