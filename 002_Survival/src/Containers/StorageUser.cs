namespace Containers
{
    /// <summary>
    /// Whose a storage is: the player's inventory, the player's two storages, the station's manufacture.
    /// </summary>
    public static class StorageUser
    {
        public enum Type
        {
            Inventory,
            Storage0,
            Storage1,
            Manufacture
        }
    }
}
