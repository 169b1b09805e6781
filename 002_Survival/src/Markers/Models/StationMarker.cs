using Survival.Components;
using Survival.Models;

namespace Markers.Models
{
	// Token: 0x0200016A RID: 362
	public class StationMarker : Marker
	{
		// Token: 0x040006CB RID: 1739
		public StationInstance Instance;

		// Token: 0x040006CC RID: 1740
		public UIStationComponent Component;
	}
}
