/*
 * Enemy attack actions: melee with string parameters, fetching a nearby construction instance,
 * timing the next attack, setting a uid, and starting animations by uid or index.
 */
using System;
using System.Runtime.InteropServices;
using Construct.Model;

namespace Survival.Ai.Enemy.Interfaces
{
	public interface IEnemyAttack : DefaultNamespace.Survival.Ai.Enemy.Interfaces.IEnemyAct
	{
		void MeleeAttack(params string[] parameters);

		ConstructionInstance GetNearObject();

		void StartTimerForNextAttack();

		void SetUid(string uidl);

		/// <summary>
		/// The Optional attribute lets callers leave out the callback, which then arrives as null.
		/// </summary>
		void StartAnimation(string uid, [Optional] Action endAnimation);

		void StartAnimation(int index, Action endAnimation = null);
	}
}
