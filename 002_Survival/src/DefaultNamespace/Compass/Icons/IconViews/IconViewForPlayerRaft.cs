using UnityEngine;

namespace DefaultNamespace.Compass.Icons.IconViews
{
	/// <summary>
	/// Compass icon for the player's raft; Show leaves the view untouched for any object.
	/// </summary>
	public class IconViewForPlayerRaft : CompassIconViewWithDistance
	{
		public override CompassIconType Type => default;
		public override void Show(CompassObject obj)
		{
		}
	}
}
