namespace Survival.Map
{
    /// <summary>
    /// Creates the locations of the map.
    /// </summary>
    public class LocationFactory
    {
    }
}
