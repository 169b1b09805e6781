using Containers.Models;
using System;

namespace Markers.WinkSystem.StationProgress
{
    public class CellProgress : BaseCellProgress, IComparable<CellProgress>
    {
        public bool IsEmpty = false;
        public Cell Cell;

        public string Icon
        {
            get 
            {
                return Cell.ResourceForProduce;
            }
        }

        /// <summary>
        /// Cells are ordered by the time their production started.
        /// </summary>
        public int CompareTo(CellProgress other)
        {
            return Cell.StartProduce.CompareTo(other.Cell.StartProduce);
        }
    }
}
