using UnityEngine;

namespace Survival.Ai.Components.Interfaces
{
	public partial interface IMoveController
	{
		/// <summary>
		/// Puts the navigation agent at a point at once.
		/// </summary>
		Vector3 AgentPosition { set; }
	}
}
