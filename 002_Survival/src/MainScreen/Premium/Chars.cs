namespace MainScreen.Premium
{
	// Token: 0x02000180 RID: 384
	public class Chars
	{
		// Token: 0x04000758 RID: 1880
		public const char BLACK_CIRLCE = '●';

		// Token: 0x04000759 RID: 1881
		public const char NEW_LINE = '\n';
	}
}
