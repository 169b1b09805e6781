using System;
using System.Collections.Generic;

namespace InteractableInterfaceNew
{
	// Token: 0x020001CC RID: 460
	[Serializable]
	public class Finger
	{
		// Token: 0x040008C5 RID: 2245
		public string Uid;

		// Token: 0x040008C6 RID: 2246
		public List<FingerEvents> Events;
	}
}
