namespace Survival.Controllers
{
    /// <summary>
    /// A place of the player's that items go to: the backpack, or the craft storage.
    /// </summary>
    public enum ItemLocation
    {
        Backpack,
        Craft
    }
}
