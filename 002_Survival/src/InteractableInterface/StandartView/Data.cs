namespace InteractableInterface.StandartView
{
	// Token: 0x020001E6 RID: 486
	public class Data
	{
		// Token: 0x0400092C RID: 2348
		public string Text;
	}
}
