using System.Collections.Generic;
using Survival.Scales.DataBase;
using UnityEngine;

namespace InteractableDescription.NewDescriptions.Handlers
{
	// Token: 0x02000204 RID: 516
	public class ItemDescriptionValue
	{
		// Token: 0x040009C4 RID: 2500
		public RectTransform Obj;

		// Token: 0x040009C5 RID: 2501
		public string Header;

		// Token: 0x040009C6 RID: 2502
		public string Description;

		// Token: 0x040009C7 RID: 2503
		public List<WindowView> Effects;

		/// <summary>
		/// Where the described object is, on the screen.
		/// </summary>
		public Vector3 Position;

		public string NameObject => Header;

		public string FullDescription => Description;

		public List<WindowView> WindowViews => Effects;

		public ItemDescriptionValue(Vector3 position, string header, string description, List<WindowView> effects)
		{
			Position = position;
			Header = header;
			Description = description;
			Effects = effects;
		}
	}
}
