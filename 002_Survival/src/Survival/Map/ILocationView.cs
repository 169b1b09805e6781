namespace Survival.Map
{
    /// <summary>
    /// A view of a location on the map.
    /// </summary>
    public interface ILocationView
    {
    }
}
