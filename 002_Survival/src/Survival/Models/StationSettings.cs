using System;

namespace Survival.Models
{
    /// <summary>
    /// A burner's fuel: the seconds an item of fuel burns and how many items it holds.
    /// </summary>
    [Serializable]
    public class StationSettings
    {
        public string Uid;
        public int DurationPerItem;
        public int FuelCapacity;
    }
}
