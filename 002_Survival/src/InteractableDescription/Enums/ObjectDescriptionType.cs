namespace InteractableDescription.Enums
{
	// Token: 0x02000213 RID: 531
	public enum ObjectDescriptionType
	{
		// Token: 0x040009FB RID: 2555
		None,
		// Token: 0x040009FC RID: 2556
		Standart,
		// Token: 0x040009FD RID: 2557
		Link,
		// Token: 0x040009FE RID: 2558
		Quest,
		// Token: 0x040009FF RID: 2559
		Item,
		// Token: 0x04000A00 RID: 2560
		Food,
		// Token: 0x04000A01 RID: 2561
		ItemFind,
		InteractableObject
	}
}
