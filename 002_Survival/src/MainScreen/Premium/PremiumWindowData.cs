namespace MainScreen.Premium
{
	// Token: 0x02000182 RID: 386
	public class PremiumWindowData
	{
		// Token: 0x04000761 RID: 1889
		public string Text1;

		// Token: 0x04000762 RID: 1890
		public string Text2;
	}
}
