/*
 * Declares a sequence station manager's operations: the recipe and listeners for its changes, a
 * main cell and ordinary cells, and their states, costs, timings, resets, sorting and speed-ups.
 * GetMainCell is the only member with a body.
 */
using System;
using System.Collections.Generic;
using Survival.Models;

namespace DefaultNamespace.Survival.SequenceStation
{
    public interface ISequenceStationManager
    {
        StationInstance Init(StationInstance instance);
        StationRecipe GetRecipe();
        void ListenOnChangeRecipe(Action<StationRecipe> onChange);
        List<SequenceStationOrdinarySlotData> GetOrdinaryCells();
        /// <summary>
        /// GetMainCellState and GetMainCellRecipe feed the default GetMainCell. It builds a new
        /// slot object from them on every call, so its result is a snapshot and does not update
        /// later.
        /// </summary>
        SequenceStationCellState GetMainCellState();
        StationRecipe GetMainCellRecipe();

        /// <summary>
        /// The main cell as the markers show it.
        /// </summary>
        SequenceStationOrdinarySlotData GetMainCell() => new SequenceStationOrdinarySlotData { Recipe = GetMainCellRecipe(), State = GetMainCellState() };
        int GetCellExtendCost(int index);

        int GetFirstDisabledCellIndex();
        void EnableNextOrdinaryCell();
        void StartCookRecipe();
        bool IsMaxProductionInStation();
        bool IsNoFreeCells();
        int GetRemainingTime();
        int GetMainCellDurationTime();
        bool CheckEndCooking();
        void ResetIfReadyMainCell();
        void ResetIfReadyOrdinaryCell(int index);
        void ResetOrdinaryCell(int index);
            
        bool IsAtLeastOneReadyCell();
        /// <summary>
        /// When no state is passed, Waiting is used.
        /// </summary>
        void SortOrdinaryCells(SequenceStationCellState state = SequenceStationCellState.Waiting);
        void SpeedUpAll();
        void SpeedUpMain();
        void ChangeMainAndOrdinary();
        bool IsMyRecipe(StationRecipe recipe);
    }
}
