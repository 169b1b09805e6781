namespace AdvancedShop.Offers.Things.TryRemove
{
    /// <summary>
    /// Tries to take items out of the player's containers (for an upgrade, a purchase, a craft).
    /// </summary>
    public class TryRemoveItems
    {
    }
}
