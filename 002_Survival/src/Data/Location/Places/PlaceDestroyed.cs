using Survival.Signals;

namespace Data.Location.Places
{
    /// <summary>
    /// A place was destroyed; carries its instance id.
    /// </summary>
    public class PlaceDestroyed : Signal<int>
    {
    }
}
