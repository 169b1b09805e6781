/*
 * Names the states a marker can take, from Initial to ActiveState.
 */
namespace Markers.WinkSystem.Data
{
    public enum StateMarker
    {
        Initial,
        Extended,
        None,
        GearState,
        ActiveState
    }
}
