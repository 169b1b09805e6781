namespace Statistics
{
    /// <summary>
    /// The kinds of resource a spend is counted in.
    /// </summary>
    public enum TypeResource
    {
        Gold,
        Craft,
        Money
    }

    /// <summary>
    /// One spend of a resource the player needed: its kind, the amount, and where it went from and to.
    /// </summary>
    public class BudgetResourceNeedStatistics
    {
        public readonly TypeResource Type;
        public readonly int Amount;
        public readonly FFG.ItemId From;
        public readonly FFG.ItemId To;

        public BudgetResourceNeedStatistics(TypeResource type, int amount, FFG.ItemId from, FFG.ItemId to)
        {
            Type = type;
            Amount = amount;
            From = from;
            To = to;
        }
    }
}
