/*
 * Location compass icon reported under the small-location type.
 */
namespace DefaultNamespace.Compass.Icons.IconViews
{
	public class IconViewForSmallLocation : IconViewForLocation
	{
		public override CompassIconType Type => CompassIconType.SmallLocation;
	}
}
