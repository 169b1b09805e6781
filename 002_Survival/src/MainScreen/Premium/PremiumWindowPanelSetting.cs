using System;

namespace MainScreen.Premium
{
	// Token: 0x02000184 RID: 388
	[Serializable]
	public class PremiumWindowPanelSetting
	{
		// Token: 0x04000764 RID: 1892
		public PremiumWindowPanelText[] Headers;

		// Token: 0x04000765 RID: 1893
		public PremiumWindowPanelText[] Texts;

		// Token: 0x04000766 RID: 1894
		public string RightImage;

		// Token: 0x04000767 RID: 1895
		public string LeftImage;

		// Token: 0x04000768 RID: 1896
		public string ButtonNameKey;

		// Token: 0x04000769 RID: 1897
		public PremiumWindowType WindowType;

		/// <summary>
		/// The sound the panel plays.
		/// </summary>
		public UnityEngine.AudioClip Sound;
	}
}
