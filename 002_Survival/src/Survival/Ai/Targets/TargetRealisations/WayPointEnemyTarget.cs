/*
 * A target with priority 0 that reports itself damageable yet ignores every hit.
 */
namespace Survival.Ai.Targets.TargetRealisations
{
	public class WayPointEnemyTarget : AbstractEnemyTarget
	{
		public override bool IsDamageable => true;
		public override int Priority => 0;

		public override void DoDamage(int damage, string enemyName)
		{
		}
	}
}
