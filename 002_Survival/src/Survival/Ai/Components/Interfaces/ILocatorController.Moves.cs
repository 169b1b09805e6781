using UnityEngine;

namespace Survival.Ai.Components.Interfaces
{
	public partial interface ILocatorController
	{
		/// <summary>
		/// Scales the movers' speed: 1 moves at the speed they were given.
		/// </summary>
		float SpeedMultiply { get; }

		/// <summary>
		/// Turns the locator to a new target (the player, when a bot stops leading).
		/// </summary>
		void SetNewTarget(Transform target);

		/// <summary>
		/// Sends the locator to a point (under the ground while the creature digs).
		/// </summary>
		void MovePosition(Vector3 position);

		/// <summary>
		/// Puts the locator at a point at once.
		/// </summary>
		Vector3 LocatorPosition { set; }
	}
}
