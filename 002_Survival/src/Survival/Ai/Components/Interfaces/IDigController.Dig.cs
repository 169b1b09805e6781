using System;

namespace Survival.Ai.Components.Interfaces
{
	public partial interface IDigController
	{
		/// <summary>
		/// The height the creature travels at under the surface.
		/// </summary>
		float MinimumBorder { get; }

		/// <summary>
		/// Plays the dig and calls onEnd when it is over.
		/// </summary>
		void Dig(Action onEnd);
	}
}
