namespace InteractableDescription.Views
{
	// Token: 0x0200021C RID: 540
	public enum ItemDescriptionType
	{
		// Token: 0x04000A75 RID: 2677
		None,
		// Token: 0x04000A76 RID: 2678
		Item,
		// Token: 0x04000A77 RID: 2679
		Food,
		// Token: 0x04000A78 RID: 2680
		Station,
		// Token: 0x04000A79 RID: 2681
		Tools,
		// Token: 0x04000A7A RID: 2682
		ItemFind,
		// Token: 0x04000A7B RID: 2683
		Cloth,
		// Token: 0x04000A7C RID: 2684
		Backpack,
		// A found thing's card, a recipe's card, and a station's recipe.
		Find,
		ForCraft,
		StationRecord
	}
}
