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

		public ImpactType Type;

		public string Parameter;
	}

	/// <summary>What a path step points at: a window (by its path) or a component (by its path).</summary>
	internal enum ImpactType
	{
		Window,
		Component
	}
}
