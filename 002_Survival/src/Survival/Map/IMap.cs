namespace Survival.Map
{
    /// <summary>
    /// A panel of the map screen.
    /// </summary>
    public interface IMap
    {
    }
}
