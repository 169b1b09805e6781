namespace Survival.Signals
{
    /// <summary>
    /// The backpack of that number is to be upgraded (its size and cost in the extendable backpack's tables).
    /// </summary>
    public class UpgradeBackpack
    {
        public int BackpackNumber;
    }
}
