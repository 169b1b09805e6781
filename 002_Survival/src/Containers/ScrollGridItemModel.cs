using Containers.Models;
using Things.Models;
using UnityEngine;

namespace Containers
{
    /// <summary>
    /// A row of a scroll grid of items: its number, the cell it shows, its item and its colour.
    /// </summary>
    public class ScrollGridItemModel
    {
        public readonly int Number;
        public readonly Cell Cell;
        public readonly Item Item;
        public readonly Color Color;

        public ScrollGridItemModel(int number, Cell cell, Item item, Color color)
        {
            Number = number;
            Cell = cell;
            Item = item;
            Color = color;
        }
    }
}
