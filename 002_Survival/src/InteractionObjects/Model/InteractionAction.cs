namespace InteractionObjects.Model
{
	// Token: 0x020001B8 RID: 440
	public enum InteractionAction
	{
		// Token: 0x04000854 RID: 2132
		IWasBorn,
		// Token: 0x04000855 RID: 2133
		CameToArea,
		// Token: 0x04000856 RID: 2134
		IDestroyed
	}
}
