namespace InteractionObjects.LongUnlock
{
	// Token: 0x020001BE RID: 446
	public interface IEndDrag
	{
		// Token: 0x06000AD3 RID: 2771
		void EndDrag();
	}
}
