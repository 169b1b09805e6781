using System;
using System.Collections.Generic;

namespace InteractableInterfaceNew
{
	// Token: 0x020001CD RID: 461
	[Serializable]
	public class FingerEvents
	{
		// Token: 0x040008C7 RID: 2247
		public string Start;

		// Token: 0x040008C8 RID: 2248
		public List<string> Show;

		// Token: 0x040008C9 RID: 2249
		public List<string> Hide;

		// Token: 0x040008CA RID: 2250
		public string End;

		// Token: 0x040008CB RID: 2251
		public string Text;

		/// <summary>
		/// The events of an object that show the hint.
		/// </summary>
		public List<string> Events;
	}
}
