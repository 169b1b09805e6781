using System;
using System.Runtime.InteropServices;
using DG.Tweening;
using Markers.WinkSystem.Data;
using UnityEngine;

namespace Markers.WinkSystem.View
{
	/// <summary>
	/// Listening marker built from an icon and a stick, faded through a CanvasGroup.
	/// </summary>
	public class SpriteMarker : AbstractListenMarker
	{
		public void SetStick(bool on)
		{
		}

		public void SetStickLength(float length, bool onMinHeight)
		{
		}

		public override void SetMaterial(Material material)
		{
		}

		public void SetIcon(Sprite icon)
		{
		}

		public override void ListenStateChange(Action<StateMarker> action)
		{
		}

		/// <summary>
		/// The [Optional] Vector3 parameters default to the zero vector when a caller leaves them
		/// out.
		/// </summary>
		public override bool PostLookAt(Vector3 direction, float sqrMagnitude, [Optional] Vector3 camForvard, [Optional] Vector3 uvCoord)
		{
			return default(bool);
		}

		protected override void Show(bool on)
		{
		}

		protected override void Property()
		{
		}

		[SerializeField]
		private SpriteRenderer _icon;

		/// <summary>
		/// The stick has its own timing and eases, separate from the icon, so both can animate at
		/// once.
		/// </summary>
		[SerializeField]
		private SpriteRenderer _stick;

		[SerializeField]
		private Transform _stickTransform;

		[SerializeField]
		private CanvasGroup _canvasAlpha;

		[SerializeField]
		private float _time;

		[SerializeField]
		private Ease _in;

		[SerializeField]
		private Ease _out;

		[SerializeField]
		private float _timeStick;

		[SerializeField]
		private Ease _inStick;

		[SerializeField]
		private Ease _outStick;

		[SerializeField]
		private float _minHeightStick;

		/// <summary>
		/// Separate sequences let the stick and icon tweens be handled independently.
		/// </summary>
		private Sequence _stickSequence;

		private Sequence _iconSequence;
	}
}
