using Il2CppDummyDll;
using Survival.Ai.Components.Interfaces;
using Survival.Ai.Monster;
using UnityEngine;

namespace Survival.Ai.Components
{
	public class MonsterAnimatorManager : AnimatorManager, IDigAnimator
	{
		public override void GetHit()
		{
			// The monster remaps hit to the Attack_2 trigger.
			this._animator.SetTrigger("Attack_2");
		}

		public override void Die()
		{
			// Death fires the Attack_1 trigger plus AnimationNumber 6.
			this._animator.SetTrigger("Attack_1");
			this._animator.SetFloat("AnimationNumber", 6f);
		}

		public void SetDig(bool isDig)
		{
			if (isDig)
			{
				// Digging uses AnimationNumber 9 and surfacing uses 10, sharing the parameter that
				// Die and Fear also write.
				this._animator.SetFloat("AnimationNumber", 9f);
			}
			else
			{
				this._animator.SetFloat("AnimationNumber", 10f);
			}
		}

		/// <summary>
		/// Plays the animation of a state of the monster.
		/// </summary>
		public void State(MonsterState state)
		{
			switch (state)
			{
				case MonsterState.Idle: Move = false; break;
				case MonsterState.Move: Move = true; break;
				case MonsterState.Attack: Attack(); break;
				case MonsterState.DigIn: SetDig(true); break;
				case MonsterState.DigOut: SetDig(false); break;
				case MonsterState.Die: Die(); break;
			}
		}

		/// <summary>
		/// Plays on the animator of the monster's object.
		/// </summary>
		public void Init(MonsterSettings settings, GameObject monster)
		{
			this._animator = monster.GetComponentInChildren<Animator>();
			this._move = "Move";
		}

		public void DigPlayAnimation() => SetDig(true);

		public void DigOut() => SetDig(false);

		public void WalkPlayAnimation() => Move = true;

		public void StayPlayAnimation() => Move = false;

		public void StopDig() => this._animator.SetFloat("AnimationNumber", 0f);

		/// <summary>
		/// Whether the dig into the ground (with its idle) has played to its end.
		/// </summary>
		public bool HasFinishedIdleAndDig() => this._animator.GetFloat("AnimationNumber") == 9f && GetState().normalizedTime >= 1f;

		/// <summary>
		/// Whether the dig out has played to its end; null while the monster is not digging out.
		/// </summary>
		public bool? HasFinishedDig()
		{
			if (this._animator.GetFloat("AnimationNumber") != 10f)
				return null;
			return GetState().normalizedTime >= 1f;
		}
	}
}
