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

		/// <summary>
		/// Switches the mover (a component) on or off.
		/// </summary>
		bool Active { set { if (this is UnityEngine.Behaviour behaviour) behaviour.enabled = value; } }

		/// <summary>
		/// Stops where it stands.
		/// </summary>
		void Stop() => Point = ((Component)this).transform.position;

		void Destroy() => Object.Destroy((Component)this);

		/// <summary>
		/// Puts the creature at a point at once.
		/// </summary>
		void Teleport(Vector3 point) => ((Component)this).transform.position = point;
	}

}
