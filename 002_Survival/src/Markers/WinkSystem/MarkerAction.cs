using UnityEngine;

namespace Markers.WinkSystem
{
    /// <summary>
    /// What a marker of a type does on an action (a click, hanging out) at a place.
    /// </summary>
    public class MarkerAction
    {
        public readonly MarkerType Type;
        public readonly MarkerActionType ActionType;
        public readonly Vector3 Position;

        public MarkerAction(MarkerType type, MarkerActionType actionType, Vector3 position)
        {
            Type = type;
            ActionType = actionType;
            Position = position;
        }

        public static MarkerAction Instance(MarkerType type, MarkerActionType actionType, Vector3 position)
        {
            return new MarkerAction(type, actionType, position);
        }
    }

    /// <summary>
    /// The wink a marker shows: in front of its target or behind it.
    /// </summary>
    public enum MarkerType
    {
        FrontWink,
        BackWink,
    }

    /// <summary>
    /// What the player does to a marker.
    /// </summary>
    public enum MarkerActionType
    {
        Click,
        HangOut,
    }

    /// <summary>
    /// The click marker of the last garden bed wink placed on an island.
    /// </summary>
    public static class GardenBedClickOnIslandWink
    {
        public static MarkerAction Marker;
    }
}
