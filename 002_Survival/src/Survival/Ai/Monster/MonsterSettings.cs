/*
 * Monster tuning data. The editor menu creates an asset that holds movement, attack, sound and
 * extra rule values. ActiveMover names the Mover and Digger choices. Each attack entry carries its
 * own damage range, sound and uid.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Survival.Ai.Monster
{
	public enum ActiveMover
	{
		Mover = 0,
		Digger = 1
	}

	[Serializable]
	public class MonsterAttackSettings
	{
		public float MinDamage;
		public float MaxDamage;
		public AudioClip Sound;
		public string Uid;
	}

	[CreateAssetMenu(fileName = "MonsterConfig", menuName = "Survival/Monster/Monster Settings", order = 1)]
	public class MonsterSettings : ScriptableObject
	{
		[Header("Основное")]
		public float SpeedWalk;
		public float MinDistanceForMove;
		public float DistanceForDig;
		[Header("Атака")]
		public float DistanceAttack;
		public List<MonsterAttackSettings> Attacks;
		[Header("Звуки")]
		public AudioClip _soundSummon;
		public AudioClip[] _soundsFootstep;
		public float _durationFootstep;
		[Header("Дополнительные правила")]
		public float Height;
		public float TimeForMovingUnderGround;
		public float TimeForSpawnGeyser;
		public float TimeToWaitingPlaying;
		/// <summary>
		/// A squared distance, so compare it with squared magnitudes: a value of 4 means 2 units.
		/// </summary>
		public float SqrStuckDistance;
		public int CountStuckTries;
		public float Damage;
		public float MaxDistanceToTarget;
		public float MinDistanceToTarget;
		public float SpeedFly;
	}
}
