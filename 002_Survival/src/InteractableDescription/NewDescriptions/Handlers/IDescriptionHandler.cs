using UnityEngine;

namespace InteractableDescription.NewDescriptions.Handlers
{
	// Token: 0x02000202 RID: 514
	public interface IDescriptionHandler
	{
		// Token: 0x06000CC5 RID: 3269
		bool Check(GameObject go);

		// Token: 0x06000CC6 RID: 3270
		void Act(GameObject go, ClickType clickType);
	}
}
