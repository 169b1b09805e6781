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
	}
}
