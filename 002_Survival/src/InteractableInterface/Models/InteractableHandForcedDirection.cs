namespace InteractableInterface.Models
{
	// Token: 0x020001DF RID: 479
	public enum InteractableHandForcedDirection
	{
		// Token: 0x04000918 RID: 2328
		None,
		// Token: 0x04000919 RID: 2329
		Left,
		// Token: 0x0400091A RID: 2330
		Right,
		// Token: 0x0400091B RID: 2331
		Up,
		// Token: 0x0400091C RID: 2332
		Down,
		// Token: 0x0400091D RID: 2333
		FromParentCenter,
		MustRight
	}
}
