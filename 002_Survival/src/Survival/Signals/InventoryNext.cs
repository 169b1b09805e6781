namespace Survival.Signals
{
    /// <summary>
    /// The inventory was extended by its next part.
    /// </summary>
    public class InventoryNext : Signal
    {
        public void ExtendInventory() => Fire();
    }
}
