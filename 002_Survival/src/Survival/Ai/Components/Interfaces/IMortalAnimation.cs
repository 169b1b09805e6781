/*
 * Plays hit, death and fear animations, sets move, alarm and pause flags, and exposes the animator
 * state.
 */
using UnityEngine;

namespace Survival.Ai.Components.Interfaces
{
	public interface IMortalAnimation
	{
		void GetHit();

		void Die();

		void Fear();

		bool Move { get; set; }

		bool Alarm { set; }

		bool Pause { set; }

		AnimatorStateInfo GetState();
	}

}
