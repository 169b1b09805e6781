namespace Containers.Enums
{
    /// <summary>
    /// Where a backpack cell is looked for: the pocket (belt) or the bag.
    /// </summary>
    public enum BackpackType
    {
        Pocket,
        Bag
    }
}
