namespace Survival.Signals
{
    /// <summary>
    /// Puts a count of the item with this uid into the player's inventory.
    /// </summary>
    public class PutInPlayer : Signal<string, int>
    {
        /// <summary>
        /// The uid of the player's inventory the items go into.
        /// </summary>
        public string inventoryUid = "inventory";
    }
}
