using System;

namespace InteractableInterface.Interfaces
{
	// Token: 0x020001E4 RID: 484
	public interface IInteractableWindow
	{
		// Token: 0x170000E2 RID: 226
		// (get) Token: 0x06000BD5 RID: 3029
		string WindowUid { get; }

		// Token: 0x170000E3 RID: 227
		// (get) Token: 0x06000BD6 RID: 3030
		bool IsActive { get; }

		// Token: 0x06000BD7 RID: 3031
		void Listen(Action onUpdate);

		// Token: 0x06000BD8 RID: 3032
		void Unlisten();

		/// <summary>
		/// Whether the window is on the selection's path.
		/// </summary>
		bool IsSelected { get; }
	}
}
