using Survival.Signals;
using Zenject;

namespace Survival.Ai.Targets.TargetRealisations
{
	public class PlayerEnemyTarget : AbstractEnemyTarget
	{
		[Inject]
		private Damage _damage;

		[Inject]
		private DamageWithPosition _damageWithPosition;

		public override bool IsDamageable => true;
		/// <summary>
		/// Ranks between waypoints (0) and bait (20).
		/// </summary>
		public override int Priority => 10;

		/// <summary>
		/// Each call raises both signals once, the second with the damage at the current position; the
		/// first is a hit the player's armour takes (its share of a base hit, whatever the damage).
		/// </summary>
		public override void DoDamage(int damage, string enemyName)
		{
			var position = transform.position;

			_damage.Fire(false, enemyName, damage);
			_damageWithPosition.Fire(enemyName, damage, position);
		}
	}
}
