/*
 * Drives a bot's Animator mostly through a single AnimationNumber float that each method sets to
 * its own value: 4 for GetHit, 5 for Die, 6 for Fear, 10 for Attack and 11 for Alarm. Move,
 * WalkSpeed, Attack and Climb are separate parameters. Pause disables the animator component.
 */
using System;
using Il2CppDummyDll;
using Survival.Ai.Components.Interfaces;
using UnityEngine;

namespace Survival.Ai.Components
{
	public class BotAnimatorManager : IMortalAnimation, IAttackAnimation, IPause
	{
		public bool Pause
		{
			set
			{
				this._animator.enabled = !value;
			}
		}

		public bool Move
		{
			get
			{
				return this._animator.GetBool("Move");
			}
			set
			{
				this._animator.SetBool("Move", value);
			}
		}

		public bool Alarm
		{
			set
			{
				this._alarm = value;
				if (value)
				{
					this._animator.SetFloat("AnimationNumber", 11f);
				}
			}
		}

		public void Attack()
		{
			// On about half of all attacks, WalkSpeed also drops to 0.25, and nothing here
			// restores it.
			if (UnityEngine.Random.Range(0f, 1f) <= 0.5f)
			{
				this.SetSpeed(0.25f);
			}
			float attackNumber = UnityEngine.Random.Range(0f, 110f);
			// Rolls above 100 snap to 110, so about one roll in eleven gives exactly 110 and the
			// rest land between 0 and 100.
			if (attackNumber > 100f)
			{
				attackNumber = 110f;
			}
			this._animator.SetFloat("AnimationNumber", 10f);
			this._animator.SetFloat("Attack", attackNumber);
		}

		public void GetHit()
		{
			this._animator.SetFloat("AnimationNumber", 4f);
		}

		public void SetSpeed(float speed)
		{
			this._animator.SetFloat("WalkSpeed", speed);
		}

		public void Die()
		{
			// Death is not set while timeScale is 0 or below, so a call made while the game is
			// stopped has no effect.
			if (!(Time.timeScale <= 0f))
			{
				this._animator.SetFloat("AnimationNumber", 5f);
			}
		}

		public void Climb(bool state, float direction)
		{
			// A false state writes 0 whatever direction is passed.
			this._animator.SetFloat("Climb", (!state) ? 0f : direction);
		}

		public void Fear()
		{
			this._animator.SetFloat("AnimationNumber", 6f);
		}

		public AnimatorStateInfo GetState()
		{
			return this._animator.GetCurrentAnimatorStateInfo(0);
		}

		[FieldOffset(Offset = "0x10")]
		private Animator _animator;

		[FieldOffset(Offset = "0x18")]
		private bool _alarm;
	}
}
