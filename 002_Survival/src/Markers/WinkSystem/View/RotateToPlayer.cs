using Survival.Views;
using UnityEngine;

namespace Markers.WinkSystem.View
{
	public class RotateToPlayer : MonoBehaviour
	{
		private void Awake()
		{
		}

		private void Update()
		{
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
