namespace Containers
{
    /// <summary>
    /// Uids of the special cell groups whose merges take the other cell's container.
    /// </summary>
    public static class CellUid
    {
        public const string Case = "case";
        public const string Clicker = "clicker";
        public const string Storage = "storage";
        public const string Potions = "potions";
    }
}
