using Survival.Ai.Components.Behaviour;
using Survival.Ai.Components.Interfaces;
using UnityEngine;

namespace Survival.Ai.Monster
{
	/// <summary>
	/// Chooses between walking and burrowing movers and shows them to callers as one IMover.
	/// </summary>
	public class MoversComposite : IMover, IPause
	{
		private IMover _current;

		private MoverMonster _moverMonster;

		private Digger _digger;

		/// <summary>
		/// The mover type last chosen through SetMover.
		/// </summary>
		private ActiveMover _moverType;

		public bool Pause
		{
			set
			{
				if (_current != null) _current.Pause = value;
			}
		}

		/// <summary>
		/// Write-only; a target point can be set but not read back. Both movers take it, so a dig
		/// comes up where the walk was going.
		/// </summary>
		public Vector3 Point
		{
			set
			{
				if (_moverMonster != null) _moverMonster.Point = value;
				if (_digger != null) _digger.Point = value;
			}
		}

		public float MinDistance
		{
			set
			{
				if (_moverMonster != null) _moverMonster.MinDistance = value;
				if (_digger != null) _digger.MinDistance = value;
			}
		}

		public float Speed
		{
			set
			{
				if (_current != null) _current.Speed = value;
			}
		}

		public void Initialize(object controller, float speed)
		{
			_moverMonster?.Initialize(controller, speed);
			_digger?.Initialize(controller, speed);
			SetMover(ActiveMover.Mover);
		}

		/// <summary>
		/// Only the chosen mover stays switched on.
		/// </summary>
		public void SetMover(ActiveMover type)
		{
			_moverType = type;
			_current = type == ActiveMover.Digger ? _digger : _moverMonster;
			if (_moverMonster != null) ((IMover)_moverMonster).Active = type == ActiveMover.Mover;
			if (_digger != null) ((IMover)_digger).Active = type == ActiveMover.Digger;
		}

		/// <summary>
		/// Goes under the ground to the point it was walking to.
		/// </summary>
		public void DigIn()
		{
			SetMover(ActiveMover.Digger);
			_digger?.StartDig();
		}
	}
}
