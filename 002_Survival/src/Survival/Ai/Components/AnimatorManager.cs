/*
 * Wraps a Unity Animator so that AI code can drive animations through named parameters. Move and
 * Run are bools that exclude each other, and Alarm rolls a random Attack float. Attack, GetHit and
 * Die fire triggers. Pause switches the animator component off rather than changing its speed. The
 * parameterless constructor leaves the animator and the parameter names unset, so they must be
 * assigned before any member is used.
 */
using System;
using Il2CppDummyDll;
using Survival.Ai.Components.Interfaces;
using UnityEngine;

namespace Survival.Ai.Components
{
	public class AnimatorManager : IMortalAnimation, IAttackAnimation, IPause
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
				return this._animator.GetBool(this._move);
			}
			set
			{
				this._animator.SetBool(this._move, value);
				// Setting Move always clears Run, so a set through these properties never leaves
				// both bools true.
				this._animator.SetBool(this._run, false);
			}
		}

		public bool Run
		{
			get
			{
				return this._animator.GetBool(this._run);
			}
			set
			{
				this._animator.SetBool(this._run, value);
				// This mirrors Move: turning Run on or off always clears Move.
				this._animator.SetBool(this._move, false);
			}
		}

		public bool Alarm
		{
			set
			{
				this._alarm = value;
				if (value)
				{
					// Random.Range with int arguments excludes the maximum, so Attack gets a whole
					// number from 0 to 99, rolled only when Alarm is switched on.
					this._animator.SetFloat(this._attack, (float)UnityEngine.Random.Range(0, 100));
				}
			}
		}

		public void Attack()
		{
			this._animator.SetTrigger("Attack");
		}

		public virtual void GetHit()
		{
			this._animator.SetTrigger("Hit");
		}

		public virtual void Die()
		{
			this._animator.SetTrigger("Death");
			// AnimationNumber 6 is written together with the Death trigger; Fear writes 8 instead.
			this._animator.SetFloat("AnimationNumber", 6f);
		}

		public void Fear()
		{
			this._animator.SetFloat("AnimationNumber", 8f);
			// Fear sets its number first and then goes through the virtual GetHit, so a subclass
			// override of GetHit changes what Fear fires.
			this.GetHit();
		}

		public AnimatorStateInfo GetState()
		{
			return this._animator.GetCurrentAnimatorStateInfo(0);
		}

		public void Destroy()
		{
			// Destroys only the Animator component, not the GameObject it sits on.
			UnityEngine.Object.Destroy(this._animator);
		}

		public AnimatorManager()
		{
		}

		/// <summary>
		/// An animator whose bools and triggers have the usual names.
		/// </summary>
		public AnimatorManager(Animator animator)
		{
			this._animator = animator;
			this._move = "Move";
			this._run = "Run";
			this._attack = "Attack";
			this._death = "Death";
		}

		[FieldOffset(Offset = "0x10")]
		protected Animator _animator;

		[FieldOffset(Offset = "0x18")]
		protected string _move;

		[FieldOffset(Offset = "0x20")]
		protected string _run;

		[FieldOffset(Offset = "0x28")]
		protected string _attack;

		[FieldOffset(Offset = "0x30")]
		protected string _death;

		[FieldOffset(Offset = "0x38")]
		private bool _alarm;
	}
}
