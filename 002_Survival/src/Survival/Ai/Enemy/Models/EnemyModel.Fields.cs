namespace Survival.Ai.Enemy.Models
{
	public partial class EnemyModel
	{
		/// <summary>
		/// The player level this model is meant for; EnemyModels.GetModel picks the model by it.
		/// </summary>
		public int PlayerLevel;

		/// <summary>
		/// The name of the squad the enemy belongs to; the melee attacker keeps it as its name.
		/// </summary>
		public string SquadName;

		/// <summary>
		/// Attacks per second: one every AttackTime seconds.
		/// </summary>
		public float Speed => 1f / AttackTime;
	}
}
