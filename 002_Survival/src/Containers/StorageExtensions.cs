namespace Containers
{
    public static class StorageExtensions
    {
        /// <summary>
        /// Whether the storage's cell at the index is blocked (not yet opened).
        /// </summary>
        public static bool IsBlocked(this IStorage storage, int index) => storage.Cells[index].IsBlocked;

        /// <summary>
        /// How many of a recipe's thing (the entry's key) the storage holds; the kind of column it is shown in.
        /// </summary>
        public static int FindItem(this IStorage storage, Survival.Models.LongEntry recipe) =>
            recipe == null ? 0 : System.Linq.Enumerable.Sum(storage.Cells, x => !x.IsEmpty() && x.Thing.Uid == recipe.Key ? x.Quantity : 0);

        public static System.Type TryGet<T>(this IStorage storage) => storage.Container?.Kind;
    }
}
