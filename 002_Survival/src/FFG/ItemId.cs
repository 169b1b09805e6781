namespace FFG
{
    /// <summary>
    /// The ends a spend of a resource is counted between: the user's wallet and the gold.
    /// </summary>
    public enum ItemId
    {
        USERIF,
        GOLD
    }
}
