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

		/// <summary>
		/// What the monster is: its AI, health by level, experience and loot.
		/// </summary>
		public MonsterDefinition Definition;

		/// <summary>
		/// The monster's level, the row of its definition's health table.
		/// </summary>
		public int MonsterLevel;

		/// <summary>
		/// The health the manager's hits go to (the mortal on the enemy's object).
		/// </summary>
		[System.NonSerialized] public Survival.Ai.Components.Interfaces.IMortal ModelMortal;

		/// <summary>
		/// The id of what hit the enemy last (BaseID.DAMAGE_FROM_PLAYER_HANDS for the player's hands).
		/// </summary>
		public string LastKillerId;

		/// <summary>
		/// The player's chance added to the roll of the enemy's loot.
		/// </summary>
		public int PlayerChance;

		/// <summary>
		/// Where the enemy stands; its loot drops there.
		/// </summary>
		[System.NonSerialized] public Transform WorldPosition;

		public TypeEnemy TypeEnemy;

		/// <summary>
		/// The score an enemy's action adds to its damage when the experience is shared.
		/// </summary>
		public int ScoreDamageForPlayer;

		/// <summary>
		/// The loot the enemy leaves.
		/// </summary>
		public System.Collections.Generic.List<DropContainers.Models.PartData> Containers;

		/// <summary>
		/// The steps of the enemy's moves, by the position each starts from (its Id).
		/// </summary>
		public System.Collections.Generic.List<DefaultNamespace.Survival.Ai.Enemy.Step> Steps;

		public System.Collections.Generic.List<DefaultNamespace.Survival.Ai.Enemy.Step> GetSequence(int position) =>
			Steps == null ? new System.Collections.Generic.List<DefaultNamespace.Survival.Ai.Enemy.Step>() : Steps.FindAll(x => x.Id == position);

		public float Hp => MaxHP;

		public string Uniqualize => Uid;

		public string EnemyName => NameKey;

		public int Damage => (int) MaxDamage;
	}
}
