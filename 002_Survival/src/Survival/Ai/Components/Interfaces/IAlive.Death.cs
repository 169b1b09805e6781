using System;

namespace Survival.Ai.Components.Interfaces
{
	public partial interface IAlive
	{
		/// <summary>
		/// Raised when the creature dies.
		/// </summary>
		event Action OnDeath;
	}
}
