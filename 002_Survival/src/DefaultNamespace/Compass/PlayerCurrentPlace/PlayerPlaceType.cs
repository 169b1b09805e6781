/*
 * Where the player is: outside a location, in one, or in a house.
 */
namespace DefaultNamespace.Compass.PlayerCurrentPlace
{
    public enum PlayerPlaceType
    {
        OutLocation,
        Location,
        House
    }
}
