using Markers.Models;
using Survival.Signals;

namespace Markers.Signals
{
    /// <summary>
    /// A marker is to be removed from the HUD.
    /// </summary>
    public class UnlistenMarker : Signal<Marker>
    {
    }
}
