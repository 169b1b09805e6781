using System;

namespace InteractionObjects.Model
{
	// Token: 0x020001BA RID: 442
	[Serializable]
	public class EventsByRules
	{
		// Token: 0x0400085B RID: 2139
		public InteractionRules Rule;

		// Token: 0x0400085C RID: 2140
		public string Have;

		// Token: 0x0400085D RID: 2141
		public string Event;

		// Token: 0x0400085E RID: 2142
		public int Repeat;

		// Token: 0x0400085F RID: 2143
		public string Picture;

		// Token: 0x04000860 RID: 2144
		public string ButtonKey;
	}
}
