using Survival.Views;
using UnityEngine;

namespace Markers.WinkSystem.View
{
	public class RotateToPlayer : MonoBehaviour
	{
		private void Awake()
		{
			_transform = transform;
			_movement = GameObject.FindWithTag(TAG).GetComponent<Movement>();
		}

		/// <summary>
		/// Turns about the vertical axis so that the marker's face is toward the player.
		/// </summary>
		private void Update()
		{
			_forward = _transform.position - _movement.transform.position;
			_forward.y = 0f;
			_transform.forward = _forward;
		}

		/// <summary>
		/// Unity tags are case-sensitive, so this must match the project's tag exactly.
		/// </summary>
		private const string TAG = "Player";

		private Movement _movement;

		private Vector3 _forward;

		private Transform _transform;
	}
}
