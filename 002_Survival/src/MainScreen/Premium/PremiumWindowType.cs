using System;

namespace MainScreen.Premium
{
	// Token: 0x02000187 RID: 391
	[Serializable]
	public enum PremiumWindowType
	{
		// Token: 0x04000771 RID: 1905
		Simple,
		// Token: 0x04000772 RID: 1906
		WithTable,
		/// <summary>
		/// The window's two intervals: the time before the next panel, and the time between the images' texts.
		/// </summary>
		TIME,
		IMAGE
	}
}
