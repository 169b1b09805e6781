namespace Survival.Map
{
    /// <summary>
    /// Manages the panel of the map events.
    /// </summary>
    public class EventPanelManager
    {
    }
}
