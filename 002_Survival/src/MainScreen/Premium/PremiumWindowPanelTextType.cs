using System;

namespace MainScreen.Premium
{
	// Token: 0x02000186 RID: 390
	[Serializable]
	public enum PremiumWindowPanelTextType
	{
		// Token: 0x0400076D RID: 1901
		Localization,
		// Token: 0x0400076E RID: 1902
		Table,
		// Token: 0x0400076F RID: 1903
		NewLine,
		/// <summary>
		/// The phrases put before and after a text (the discount's).
		/// </summary>
		BEFORE,
		AFTER
	}
}
