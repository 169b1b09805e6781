/*
 * Lists the kinds of object a compass icon can mark.
 */
namespace DefaultNamespace.Compass.Icons
{
    public enum CompassIconType
    {
        PlayerRaft,
        Location,
        DropOnLocation,
        DropInHouse,
        SmallLocation,
    }
}
