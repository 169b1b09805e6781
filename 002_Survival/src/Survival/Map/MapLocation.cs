/*
 * Names the five map locations, numbered 0 (Raft) to 4 (Islands).
 */
namespace Survival.Map
{
    public enum MapLocation
    {
        Raft,
        House,
        Temple,
        Boat,
        Islands
    }
}
