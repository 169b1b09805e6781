/*
 * A Unity boat component that holds a swimming flag, a position and a water mover, with its
 * movement and look-at controllers supplied by Zenject.
 */
using System.Collections;
using Other;
using Survival.Controllers;
using Survival.Signals;
using UnityEngine;
using Zenject;

namespace Survival.Islands.View
{
	public class Boat : MonoBehaviour
	{
		private WaterMove _waterMove;
		/// <summary>
		/// Set by Zenject when this object is injected, so it is null before then.
		/// </summary>
		[Inject] private MovementController _movement;
		[Inject] private PlayerLookAt _playerLookAt;
		private bool _isSwim;
		private Vector3 _position;

		public void Swim(Vector3 position, Vector3 see, int time)
		{
		}

		public void SetPlayer()
		{
		}

		private void AccelerationWaterSpeed(Vector3 to)
		{
		}

		private bool GetWater() => false;

		public void Stop()
		{
		}

		private IEnumerator WaitLastUpdate()
		{
			yield break;
		}

		public void Pause()
		{
		}

		public void Resume()
		{
		}

		private void Update()
		{
		}
	}
}
