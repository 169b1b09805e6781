namespace InteractableDescription.NewDescriptions
{
	// Token: 0x020001FD RID: 509
	public enum ClickType
	{
		// Token: 0x040009B9 RID: 2489
		Down,
		// Token: 0x040009BA RID: 2490
		Up,
		// Token: 0x040009BB RID: 2491
		Drag,
		Long,
		Start
	}
}
