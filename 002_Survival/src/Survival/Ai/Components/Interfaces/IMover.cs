using UnityEngine;

namespace Survival.Ai.Components.Interfaces
{
	public interface IMover : IPause
	{
		/// <summary>
		/// The controller is typed as object, so the implementation must cast it, and a wrong type
		/// fails only at runtime.
		/// </summary>
		void Initialize(object controller, float speed);

		Vector3 Point { set; }

		float MinDistance { set; }

		float Speed { set; }
	}

}
