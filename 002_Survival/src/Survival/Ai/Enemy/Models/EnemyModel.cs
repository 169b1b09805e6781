/*
 * Serializable stats for one enemy: level, allowed player-level range, scale, speed, health,
 * detection and attack range, damage bounds, attack time, and name and icon keys.
 */
using System;
using UnityEngine;

namespace Survival.Ai.Enemy.Models
{
	[Serializable]
	public partial class EnemyModel
	{
		public int Level;
		public int PlayerLevelMin;
		public int PlayerLevelMax;
		public float Scale;
		public float MovementSpeed;
		public float MaxHP;
		public float PlayerDetectionRadius;
		public float MinDamage;
		public float MaxDamage;
		public float AttackTime;
		public float AttackRange;
		public string ContainerId;
		public string NameKey;
		public string Icon;
		public AdditionalEnemyData AdditionalEnemyData;
		/// <summary>
		/// Hidden from the inspector but still serialized, because the field is public.
		/// </summary>
		[HideInInspector]
		public string Uid;
	}
}
