using System;
using InteractableInterface.Models;

namespace InteractableInterface.Interfaces
{
	// Token: 0x020001E3 RID: 483
	public interface IInteractableComponent
	{
		// Token: 0x170000D9 RID: 217
		// (get) Token: 0x06000BC4 RID: 3012
		string ComponentUid { get; }

		// Token: 0x170000DA RID: 218
		// (get) Token: 0x06000BC5 RID: 3013
		// (set) Token: 0x06000BC6 RID: 3014
		string Path { get; set; }

		// Token: 0x170000DB RID: 219
		// (get) Token: 0x06000BC7 RID: 3015
		bool IsCustomizedSelect { get; }

		// Token: 0x170000DC RID: 220
		// (get) Token: 0x06000BC8 RID: 3016
		InteractableViewType Type { get; }

		// Token: 0x170000DD RID: 221
		// (get) Token: 0x06000BC9 RID: 3017
		InteractableHandForcedDirection ForcedDirection { get; }

		// Token: 0x170000DE RID: 222
		// (get) Token: 0x06000BCA RID: 3018
		bool ParentUp { get; }

		// Token: 0x170000DF RID: 223
		// (get) Token: 0x06000BCB RID: 3019
		// (set) Token: 0x06000BCC RID: 3020
		bool WithShadow { get; set; }

		// Token: 0x170000E0 RID: 224
		// (get) Token: 0x06000BCD RID: 3021
		// (set) Token: 0x06000BCE RID: 3022
		bool IsSelected { get; set; }

		// Token: 0x170000E1 RID: 225
		// (get) Token: 0x06000BCF RID: 3023
		bool IsTextUp { get; }

		// Token: 0x06000BD0 RID: 3024
		void Listen(Action<string, string> onPress);

		// Token: 0x06000BD1 RID: 3025
		void Unlisten();

		// Token: 0x06000BD2 RID: 3026
		void Select();

		// Token: 0x06000BD3 RID: 3027
		void Deselect();

		// Token: 0x06000BD4 RID: 3028
		void SetComponentUid(string uid);
	}
}
