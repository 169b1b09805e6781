namespace Survival.Map
{
    /// <summary>
    /// Manages the announcements of the map.
    /// </summary>
    public class AnnounceManager
    {
    }
}
