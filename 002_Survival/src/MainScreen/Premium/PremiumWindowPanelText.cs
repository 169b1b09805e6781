using System;

namespace MainScreen.Premium
{
	// Token: 0x02000185 RID: 389
	[Serializable]
	public class PremiumWindowPanelText
	{
		// Token: 0x0400076A RID: 1898
		public PremiumWindowPanelTextType Type;

		// Token: 0x0400076B RID: 1899
		public string Key;
	}
}
