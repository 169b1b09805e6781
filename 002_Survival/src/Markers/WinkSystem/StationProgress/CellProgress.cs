using Containers.Models;
using System;

namespace Markers.WinkSystem.StationProgress
{
    public class CellProgress : BaseCellProgress, IComparable<CellProgress>
    {
        public bool IsEmpty = false;
        public Cell Cell;
        public int Count;
        public int State;

        public CellProgress()
        {
        }

        /// <summary>
        /// A sequence station's cell: its icon, how many it makes and its SequenceStationCellState
        /// (Disabled and Empty cells are empty, a Waiting one is cooking).
        /// </summary>
        public CellProgress(string icon, int count, int state)
        {
            Cell = new Cell { ResourceForProduce = icon };
            Count = count;
            State = state;
            IsEmpty = state <= 1;
            IsProduсe = state == 2;
        }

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
