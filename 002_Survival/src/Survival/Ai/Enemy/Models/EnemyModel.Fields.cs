using UnityEngine;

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

		/// <summary>
		/// The last five characters of the uid (the whole uid when shorter).
		/// </summary>
		public string TruncateUid => Uid.Length >= 5 ? Uid[^5..] : Uid;

		public float RuneSpeed;

		public float SpeedMultiplier = 1f;

		/// <summary>
		/// The experience comes after the player's level, not on the kill.
		/// </summary>
		public bool IsExperienceAfterPlayerLevel;

		/// <summary>
		/// The kind of experience the kill gives, and the effect shown while it is given.
		/// </summary>
		public DefaultNamespace.Exp.ExpType Experience = DefaultNamespace.Exp.ExpType.Enemy;

		public string FxGetExperience;

		public SkeletonType SkeletonType;

		internal EnemyModel Copy() => (EnemyModel)MemberwiseClone();

		/// <summary>
		/// Gives the model of one enemy the uid of that enemy's object.
		/// </summary>
		public void Init(GameObject go) => Uid = go.GetInstanceID().ToString();

		public string Id => Uid;

		public string Description => NameKey;
	}
}
