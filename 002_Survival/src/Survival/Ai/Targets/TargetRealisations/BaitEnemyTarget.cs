/*
 * An enemy target with priority 20, whose game object is destroyed once hits bring the health from
 * SetHp to zero or below.
 */
namespace Survival.Ai.Targets.TargetRealisations
{
	public class BaitEnemyTarget : AbstractEnemyTarget
	{
		private int _hp;

		public override bool IsDamageable => true;
		public override int Priority => 20;

		public override void DoDamage(int damage, string enemyName)
		{
			_hp -= damage;

			if (_hp <= 0)
			{
				DestroyBait();
			}
		}

		private void DestroyBait()
		{
			Destroy(gameObject);
		}

		public void SetHp(int hp)
		{
			_hp = hp;
		}
	}
}
