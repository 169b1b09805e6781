using UnityEngine;

namespace Markers.Models
{
	public static class MarkerExtensions
	{
		/// <summary>
		/// The marker its owner made goes from the screen.
		/// </summary>
		public static void DestroyMarker(this Component owner, Marker marker)
		{
			if (marker != null)
				marker.Hide = true;
		}
	}
}
