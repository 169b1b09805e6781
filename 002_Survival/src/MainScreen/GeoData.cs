using System;

namespace MainScreen
{
	// Token: 0x02000172 RID: 370
	[Serializable]
	public class GeoData
	{
		// Token: 0x040006F1 RID: 1777
		public string coutry;

		// Token: 0x040006F2 RID: 1778
		public string city;

		// Token: 0x040006F3 RID: 1779
		public string ip;

		// Token: 0x040006F4 RID: 1780
		public float latitude;

		// Token: 0x040006F5 RID: 1781
		public float longitude;

		// Token: 0x040006F6 RID: 1782
		public int tier;

		// Token: 0x040006F7 RID: 1783
		public bool gdpr;

		// Token: 0x040006F8 RID: 1784
		public string fs;
	}
}
