namespace Survival.Ai.SearchPath
{
    /// <summary>
    /// The base of the maps the enemies search their paths on.
    /// </summary>
    public abstract class MapBase
    {
    }
}
