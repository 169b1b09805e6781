using System;
using UnityEngine;

namespace Survival.Windows.Panels
{
    /// <summary>
    /// The bonfire's keys, colours and payments: the cells' state keys, the slots' frame colours by
    /// level, the statistics it counts, and a purchase paid in dublons.
    /// </summary>
    public partial class StationBonfireManager
    {
        public enum CurrencyType
        {
            Coin,
            Premium
        }

        public static class Currency
        {
            public const string Paint = "paint";
        }

        public static class Level
        {
            public const int Free = 0;
            public const int Process = 1;
        }

        private static readonly Color[] SlotColors = { Color.white, Color.green };

        public static class Keys
        {
            public static class Productive
            {
                public const string Unkown = "Unknown";
            }

            public static class Cell
            {
                public const string Progress = "InProgress";
                public const string ReadyToTake = "ReadyToTake";
                public const string WaitingList = "WaitingList";
                public const string Collect = "Collect";
            }

            public static class Production
            {
                public static readonly string[] Cells = { "InProgress", "Progress", "Done", "Closed", "Empty" };
            }

            public static class Products
            {
                public const string Stockpile = "Stockpile";
            }
        }

        public static class Guids
        {
            public static class Deeds
            {
                public const string Crafted = "crafted";
                public const string PremiumCrafted = "premium_crafted";
            }

            public static class Aggregated
            {
                public const string DonatedPrem = "donated_prem";
            }
        }

        private static DateTime BeginOfYear(DateTime date) => new DateTime(date.Year, 1, 1);

        /// <summary>
        /// Pays the cost (none for a coin purchase without one) in dublons; true when it was paid.
        /// </summary>
        private bool MoneyPurchase(CurrencyType type, int? cost, int index)
        {
            if (cost == null || cost <= 0)
                return true;
            var paid = false;
            _dublonSignals.RemoveDublons(cost.Value, nameof(StationBonfireManager) + index, () => paid = true);
            return paid;
        }
    }
}
