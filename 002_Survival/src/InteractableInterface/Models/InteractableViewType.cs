namespace InteractableInterface.Models
{
	// Token: 0x020001E1 RID: 481
	public enum InteractableViewType
	{
		// Token: 0x04000920 RID: 2336
		Square,
		// Token: 0x04000921 RID: 2337
		Circle,
		// Token: 0x04000922 RID: 2338
		RoundSquare,
		// Token: 0x04000923 RID: 2339
		Empty,
		None,
		Belt,
		Inventory
	}
}
