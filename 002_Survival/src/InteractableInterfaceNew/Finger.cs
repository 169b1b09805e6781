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

		/// <summary>
		/// The analytics key of the hint, and the uids of the objects that start, hide, show (on
		/// their events) and end it.
		/// </summary>
		public string AnalyticKey;
		public List<string> Start;
		public List<string> Hide;
		public List<KeyValuePair<string, FingerEvents>> Show;
		public List<string> End;
	}
}
