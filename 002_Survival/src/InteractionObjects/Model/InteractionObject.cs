using System;
using System.Collections.Generic;

namespace InteractionObjects.Model
{
	// Token: 0x020001B9 RID: 441
	[Serializable]
	public class InteractionObject
	{
		// Token: 0x04000857 RID: 2135
		public string Uid;

		// Token: 0x04000858 RID: 2136
		public string Marker;

		// Token: 0x04000859 RID: 2137
		public int MarkerDistance;

		// Token: 0x0400085A RID: 2138
		public List<EventsByRules> Events;
	}
}
