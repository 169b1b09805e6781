namespace Survival.Widgets
{
    /// <summary>
    /// The kind of a station panel's column of items (its columns are looked up by it).
    /// </summary>
    public class ItemsColumn
    {
    }
}
