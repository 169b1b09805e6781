namespace Survival.Widgets
{
    /// <summary>
    /// Where a drag item's picks come from.
    /// </summary>
    public class PickupPool
    {
        public static readonly PickupPool Pool = new PickupPool();
    }
}
