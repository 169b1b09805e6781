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
			}
		}

		/// <summary>
		/// Write-only; a target point can be set but not read back.
		/// </summary>
		public Vector3 Point
		{
			set
			{
			}
		}

		public float MinDistance
		{
			set
			{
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
		}

		public void SetMover(ActiveMover type)
		{
		}

		public void DigIn()
		{
		}
	}
}
