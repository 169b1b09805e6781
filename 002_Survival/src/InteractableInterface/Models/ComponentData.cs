using InteractableInterface.Interfaces;
using UnityEngine;

namespace InteractableInterface.Models
{
	// Token: 0x020001DE RID: 478
	public class ComponentData
	{
		// Token: 0x04000915 RID: 2325
		public readonly IInteractableComponent IComponent;

		// Token: 0x04000916 RID: 2326
		public readonly Transform Transform;

		public ComponentData(IInteractableComponent component)
		{
			IComponent = component;
			Transform = (component as Component)?.transform;
		}

		public string ComponentUid => IComponent.ComponentUid;

		/// <summary>
		/// The path that selects the component again.
		/// </summary>
		internal Path ToPath() => new Path { Type = ImpactType.Component, Parameter = ComponentUid };
	}
}
