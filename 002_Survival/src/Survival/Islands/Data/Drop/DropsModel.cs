/*
 * Serializable drop ranges and chest values for one archipelago. The Range alias picks the
 * helpers' type over System.Range.
 */
using System;
using Survival.Helpers;
using Range = Survival.Helpers.Range;

namespace Survival.Islands.Data.Drop
{
    [Serializable]
    public class DropsModel
    {
        public int Archipelago;
        public Range Drop;
        public Range Chest;
        public Range ClosedChest;
        public Range Closed2Chest;
        public int MainChest;
    }
}
