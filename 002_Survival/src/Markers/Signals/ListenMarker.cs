using Markers.Models;
using Survival.Signals;

namespace Markers.Signals
{
    /// <summary>
    /// A marker is to be shown on the HUD.
    /// </summary>
    public class ListenMarker : Signal<Marker>
    {
    }
}
