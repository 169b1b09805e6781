using Markers.Models;

namespace InteractionObjects
{
    /// <summary>
    /// A marker put on the map, and one taken off it.
    /// </summary>
    public class MapMarkerAdd : Survival.Signals.Signal<Marker>
    {
    }

    public class MapMarkerDestroy : Survival.Signals.Signal<Marker>
    {
    }
}
