/*
 * Location categories: small, big and story; Small is the default value.
 */
namespace DefaultNamespace.Places.NewPlaces.Data
{
    public enum NewLocationsType
    {
        Small,
        Big,
        Story
    }
}
