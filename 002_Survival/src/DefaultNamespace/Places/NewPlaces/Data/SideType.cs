/*
 * Side choices with Random as the default: only left, only right, top and bottom.
 */
namespace DefaultNamespace.Places.NewPlaces.Data
{
    public enum SideType
    {
        Random,
        OnlyLeft,
        OnlyRight,
        Top,
        Bottom
    }
}
