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
		}

		public void AddListen(System.Action onClick)
		{
		}

		public void Unlisten()
		{
		}

		public void Click(bool always = false)
		{
		}

		public void SeOffCollider()
		{
		}

		public void SetScaling(bool isScaling)
		{
		}

		/// <summary>
		/// Overrides the squared-distance overload so scaling can run on top of the base facing
		/// logic.
		/// </summary>
		public override void LookAt(Vector3 cameraDirection, float sqrDistance)
		{
		}

		private void Scale(float sqrDistance)
		{
		}

		/// <summary>
		/// Takes a squared distance, so callers can pass sqrMagnitude without a square root.
		/// </summary>
		private float GetScale(float xSqr)
		{
			return default(float);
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
	}
}
