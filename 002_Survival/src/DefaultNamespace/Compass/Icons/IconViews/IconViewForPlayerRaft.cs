using UnityEngine;

namespace DefaultNamespace.Compass.Icons.IconViews
{
	/// <summary>
	/// Compass icon for the player's raft, with its distance.
	/// </summary>
	public class IconViewForPlayerRaft : CompassIconViewWithDistance
	{
		public override CompassIconType Type => CompassIconType.PlayerRaft;
		public override void Show(CompassObject obj)
		{
			base.Show(obj);
		}
	}
}
