using UnityEngine;

namespace MainScreen.Premium
{
	// Token: 0x02000181 RID: 385
	public class PremiumWindowPanelData
	{
		// Token: 0x0400075A RID: 1882
		public string Header;

		// Token: 0x0400075B RID: 1883
		public string Text;

		// Token: 0x0400075C RID: 1884
		public Sprite RightImage;

		// Token: 0x0400075D RID: 1885
		public Sprite LeftImage;

		// Token: 0x0400075E RID: 1886
		public string ButtonName;

		// Token: 0x0400075F RID: 1887
		public bool IsLastPanel;

		// Token: 0x04000760 RID: 1888
		public float TextInterval;

		/// <summary>
		/// The sound the panel plays.
		/// </summary>
		public AudioClip Sound;
	}
}
