using Markers.WinkSystem.Interfaces;
using UnityEngine;

namespace Markers.WinkSystem.View
{
	/// <summary>
	/// Dot marker that also takes tap callbacks and can scale itself with camera distance.
	/// </summary>
	public class DotListenMarker : DotMarker, IListen, Markers.WinkSystem.Interfaces.IClick
	{
		public void Listen(System.Action onClick)
		{
			// Replaces any earlier action; use AddListen to chain.
			_onClick = onClick;
		}

		public void AddListen(System.Action onClick)
		{
			_onClick += onClick;
		}

		public void Unlisten()
		{
			_onClick = null;
		}

		public void Click(bool always = false)
		{
			_onClick?.Invoke();
		}

		public void SeOffCollider()
		{
			_collider.enabled = false;
		}

		public void SetScaling(bool isScaling)
		{
			_isScaling = isScaling;
		}

		/// <summary>
		/// Overrides the squared-distance overload so scaling can run on top of the base facing
		/// logic.
		/// </summary>
		public override void LookAt(Vector3 cameraDirection, float sqrDistance)
		{
			base.LookAt(cameraDirection, sqrDistance);
			if (_isScaling)
				Scale(sqrDistance);
		}

		private void Scale(float sqrDistance)
		{
			transform.localScale = Vector3.one * GetScale(sqrDistance);
		}

		/// <summary>
		/// Takes a squared distance, so callers can pass sqrMagnitude without a square root. The
		/// scale, in hundredths, grows from START_SCALE at the marker to MAX_SCALE at DISTANCE, so
		/// the dot keeps its size on screen.
		/// </summary>
		private float GetScale(float xSqr)
		{
			return Mathf.Lerp(START_SCALE, MAX_SCALE, Mathf.Sqrt(xSqr) / DISTANCE) / 100f;
		}

		public const int DISTANCE = 71;

		/// <summary>
		/// START_SCALE and MAX_SCALE bound the scale range for distance scaling.
		/// </summary>
		public const float START_SCALE = 10f;

		public const float MAX_SCALE = 200f;

		[SerializeField]
		private Collider _collider;

		[SerializeField]
		private bool _isScaling;

		[SerializeField]
		private float _koefLocal;

		private global::System.Action _onClick;

		private float _lossy;

		private float _koefScaleDistance;

		/// <summary>
		/// The marker goes with the point it is tapped at (the pure dot of its target).
		/// </summary>
		public void SetTarget(GameObject target, Transform point) => transform.SetParent(point != null ? point : target.transform, false);
	}
}
