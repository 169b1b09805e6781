using Things.Models;

namespace DefaultNamespace
{
    /// <summary>
    /// The sprite names of the items' icons.
    /// </summary>
    public static class ItemsIcons
    {
        /// <summary>
        /// The icon of the thing's item in the items' database; a thing it doesn't hold shows its own name.
        /// </summary>
        public static string GetSpriteName(ThingType thing) => Items.Instance.GetOrNull(thing)?.Icon ?? thing.Value;
    }
}
