namespace Things.Enums
{
    /// <summary>
    /// What an item is used for, as Item.MyOperation checks it.
    /// </summary>
    public enum OperationType
    {
        Building
    }
}
