/*
 * Location drop icon, with angle fading and distance text.
 */
namespace DefaultNamespace.Compass.Icons.IconViews
{
    public class IconViewForDropOnLocation : CompassIconViewWithDistance
    {
        public override CompassIconType Type => CompassIconType.DropOnLocation;
    }
}
