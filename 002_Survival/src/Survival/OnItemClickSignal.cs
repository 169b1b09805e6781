using System;
using Containers.Models;

namespace Survival
{
    /// <summary>
    /// A cell's item was used by a click: the cell and the change of its count, told to the
    /// listeners as it executes.
    /// </summary>
    public static class OnItemClickSignal
    {
        public static event Action<Item> Executed;

        public class Item
        {
            public Cell CellModel;
            public int Count;

            public void Execute() => Executed?.Invoke(this);
        }
    }
}
