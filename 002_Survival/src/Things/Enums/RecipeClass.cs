/*
 * The kinds a Recipe's Kind field takes, with None as zero default.
 */
namespace Things.Enums
{
    public enum RecipeClass
    {
        None,
        Items,
        Stations,
        Build
    }
}
