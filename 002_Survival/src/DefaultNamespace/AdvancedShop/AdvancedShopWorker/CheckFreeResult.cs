namespace DefaultNamespace.AdvancedShop.AdvancedShopWorker
{
    /// <summary>
    /// Whether a product was free when asked, and the minutes that answer holds.
    /// </summary>
    public class CheckFreeResult
    {
        public readonly bool IsFree;
        public readonly int Minutes;

        public CheckFreeResult(bool isFree, int minutes)
        {
            IsFree = isFree;
            Minutes = minutes;
        }
    }
}
