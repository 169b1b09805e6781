namespace Containers
{
    public static class StorageExtensions
    {
        /// <summary>
        /// Whether the storage's cell at the index is blocked (not yet opened).
        /// </summary>
        public static bool IsBlocked(this IStorage storage, int index) => storage.Cells[index].IsBlocked;
    }
}
