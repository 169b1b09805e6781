/*
 * Builds the progress display for a sequence station from the injected manager. GetProgress asks
 * the manager for its main cell and then its ordinary cells, and copies each into a CellProgress
 * of icon, count and state as an int. With no manager it returns null instead of a progress.
 */
using System.Collections.Generic;
using System.Linq;
using DefaultNamespace.Survival.SequenceStation;
using Markers.WinkSystem;
using Markers.WinkSystem.Interfaces;
using Markers.WinkSystem.StationProgress;
using UnityEngine;

namespace DefaultNamespace
{
    public class SequenceStationDataSourceForMarkers : AbstractDataSourceForStationProgress
    {
        readonly ISequenceStationManager _sequenceStationManager ;

        public override string StationKind => "SequenceStation";

        public SequenceStationDataSourceForMarkers(ISequenceStationManager sequenceStationManager)
        {
            
            _sequenceStationManager  = sequenceStationManager;
        }

        /// <summary>
        /// The GameObject argument is not read. The main cell is added first, so it comes before
        /// the ordinary cells in the same list.
        /// </summary>
        public override StationProgress GetProgress(GameObject go)
        {
            if (IsEmpty())
                return null;
            
            var progress = new StationProgress();
            var cell = CreateMainCell();
            progress.AddOrdinaryCell(cell);
            var cells = GetOrdinaryCells();
            progress.AddOrdinaryCells(cells);
            return progress;
        }

        bool IsEmpty()
        {
            return _sequenceStationManager == null;
        }

        CellProgress[] GetOrdinaryCells()
        {
            var result = new List<CellProgress>();
            // Cells keep the order in which the manager returns them.
            foreach (var data in _sequenceStationManager.GetOrdinaryCells())
                result.Add(new CellProgress(data.Icon, data.Count, (int)data.State));
            return result.ToArray();
        }

        CellProgress CreateMainCell()
        {
            var data = _sequenceStationManager.GetMainCell();
            return new CellProgress(data.Icon, data.Count, (int)data.State);
        }
    }
}
