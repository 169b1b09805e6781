namespace InteractionObjects.Model
{
	// Token: 0x020001BD RID: 445
	public enum InteractionType
	{
		// Token: 0x0400086B RID: 2155
		Simple,
		// Token: 0x0400086C RID: 2156
		Npc,
		// Token: 0x0400086D RID: 2157
		Area
	}
}
