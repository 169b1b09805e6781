using System;
using UnityEngine;

namespace Survival.Ai.Targets.TargetRealisations
{
	/// <summary>
	/// Targets are comparable, so a list of them can be sorted, for example by Priority.
	/// </summary>
	public interface IEnemyTarget : IComparable<IEnemyTarget>
	{
		int Priority { get; }

		bool IsDamageable { get; }

		/// <summary>
		/// Damage is an int here, and enemyName identifies the attacker.
		/// </summary>
		void DoDamage(int damage, string enemyName);

		Vector3 GetPosition();

		Quaternion GetRotation();

		void ListenOnDestroy(Action<IEnemyTarget> onDestroy);

		Vector3 Position { get; }

		Transform Transform { get; }

		/// <summary>
		/// Whether the target is attacking its enemy now.
		/// </summary>
		bool IsEnemyAttacking { get; }

		Transform transform { get; }

		bool IsPlayer { get; }

		/// <summary>
		/// Whether the target stands on sand, where the monster can reach it.
		/// </summary>
		bool OnSand { get; }

		/// <summary>
		/// Whether the monster is on the sand by the target.
		/// </summary>
		bool ChuniaOnSand { get; }
	}
}
