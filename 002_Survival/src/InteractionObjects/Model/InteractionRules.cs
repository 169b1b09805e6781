namespace InteractionObjects.Model
{
	// Token: 0x020001BC RID: 444
	public enum InteractionRules
	{
		// Token: 0x04000863 RID: 2147
		NothingDo,
		// Token: 0x04000864 RID: 2148
		Take,
		// Token: 0x04000865 RID: 2149
		Give,
		// Token: 0x04000866 RID: 2150
		EnterArea,
		// Token: 0x04000867 RID: 2151
		Dialog,
		// Token: 0x04000868 RID: 2152
		PopUp,
		// Token: 0x04000869 RID: 2153
		LongUnlock
	}
}
