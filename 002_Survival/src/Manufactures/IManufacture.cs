using System;

namespace Manufactures
{
	// Token: 0x0200016F RID: 367
	public interface IManufacture
	{
		// Token: 0x170000AF RID: 175
		// (get) Token: 0x0600090B RID: 2315
		// (set) Token: 0x0600090C RID: 2316
		global::Survival.Models.StationRecipe Recipe { get; set; }

		// Token: 0x170000B0 RID: 176
		// (get) Token: 0x0600090D RID: 2317
		// (set) Token: 0x0600090E RID: 2318
		global::Containers.Models.Cell[] Input { get; set; }

		// Token: 0x170000B1 RID: 177
		// (get) Token: 0x0600090F RID: 2319
		// (set) Token: 0x06000910 RID: 2320
		global::Containers.Models.Cell[] Output { get; set; }

		// Token: 0x170000B2 RID: 178
		// (get) Token: 0x06000911 RID: 2321
		// (set) Token: 0x06000912 RID: 2322
		global::Survival.Models.LongEntry Progress { get; set; }

		// Token: 0x170000B3 RID: 179
		// (get) Token: 0x06000913 RID: 2323
		long Estimated { get; }

		// Token: 0x170000B4 RID: 180
		// (get) Token: 0x06000914 RID: 2324
		float Percentage { get; }

		// Token: 0x170000B5 RID: 181
		// (get) Token: 0x06000915 RID: 2325
		int Duration { get; }

		// Token: 0x06000916 RID: 2326
		int Execute(int delta);

		// Token: 0x06000917 RID: 2327
		void Reset();

		// Token: 0x06000918 RID: 2328
		bool RecipeIsActual();

		// Token: 0x06000919 RID: 2329
		int CalculateSteps();
	}
}
