namespace MainScreen
{
	// Token: 0x02000173 RID: 371
	public enum TierType
	{
		// Token: 0x040006FA RID: 1786
		Tier1,
		// Token: 0x040006FB RID: 1787
		Tier2,
		// Token: 0x040006FC RID: 1788
		Tier3
	}
}
