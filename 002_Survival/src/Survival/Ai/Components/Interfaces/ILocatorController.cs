/*
 * Exposes a readable and settable locating flag and a write-only target property.
 */
namespace Survival.Ai.Components.Interfaces
{
	public partial interface ILocatorController
	{
		bool Locate { get; set; }

		Targets.TargetRealisations.IEnemyTarget LocateTarget { set; }
	}
}
