/*
 * Holds a station's per-cell progress and reduces it for display: a debug string of each cell's
 * seconds and progress, the shortest countdown among producing cells, and appending to the cell
 * array.
 */
using System;

namespace Markers.WinkSystem.StationProgress
{
    public class StationProgress
    {
        public bool IsInit = false;
        public bool IsNeedSort = false;
        public bool IsEmpty = false;
        public bool IsTimerActive = false;

        public BaseCellProgress Main;
        public CellProgress[] Cells;      

        public override string ToString()
        {
            string str = "";

            for (int i = 0; i < Cells.Length; i++)
                str += $"[{Cells[i].Second}]:[{Cells[i].Progress}]";


            return str;
        }

        /// <summary>
        /// The seconds left on the first producing cell to be done; -1 when none is producing.
        /// </summary>
        public long GetMinimusSeconds()
        {
            // Minutes and Second come from each cell's last Actualize, so the result is only as
            // current as that call; a cell marked empty never counts, even when flagged as
            // producing.
            long min = -1;
            foreach (var cell in Cells)
                if (!cell.IsEmpty && cell.IsProduсe && (min < 0 || cell.Minutes * 60 + cell.Second < min))
                    min = cell.Minutes * 60 + cell.Second;
            return min;
        }

        public void AddOrdinaryCell(CellProgress cell) => AddOrdinaryCells(new[] { cell });

        public void AddOrdinaryCells(CellProgress[] cells)
        {
            // Builds a new array on each call; a null Cells counts as empty, so the first call
            // just copies the given cells in order.
            var all = new CellProgress[(Cells?.Length ?? 0) + cells.Length];
            Cells?.CopyTo(all, 0);
            cells.CopyTo(all, all.Length - cells.Length);
            Cells = all;
        }
    }
}
