using System.Collections.Generic;

namespace InteractableInterface
{
	// Token: 0x020001D5 RID: 469
	internal class Path
	{
		// Token: 0x04000900 RID: 2304
		public string WindowPath;

		// Token: 0x04000901 RID: 2305
		public List<string> ComponentUids;

		/// <summary>
		/// One step of a path: a window (by its path) or a component (by its uid).
		/// </summary>
		public ImpactType Type;
		public string Parameter;
	}
}
