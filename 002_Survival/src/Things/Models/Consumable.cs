using System;

namespace Things.Models
{
    /// <summary>
    /// A thing of a station's output as the collector takes it: the item, how many, the weight a unit
    /// counts for in a cell, the metagroup its uid names (coins, tickets) and whether its sign shows.
    /// </summary>
    public class Consumable
    {
        public readonly Item Item;
        public readonly int Quantity;
        public float Weight = 1f;

        public Consumable(Item item, int quantity)
        {
            Item = item;
            Quantity = quantity;
        }

        public ItemMetagroupsEnum Metagroup => Enum.TryParse(Item?.Uid, true, out ItemMetagroupsEnum group) ? group : ItemMetagroupsEnum.None;

        public bool SignFX { get; private set; }

        public void ShowSignFX(bool show) => SignFX = show;
    }

    public enum ItemMetagroupsEnum
    {
        None,
        Coin,
        Ticket
    }
}
