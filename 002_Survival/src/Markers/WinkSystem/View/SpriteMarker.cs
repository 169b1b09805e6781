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
			_stick.gameObject.SetActive(on);
		}

		/// <summary>
		/// The stick reaches down the given length, or only its least height.
		/// </summary>
		public void SetStickLength(float length, bool onMinHeight)
		{
			var scale = _stickTransform.localScale;
			_stickTransform.localScale = new Vector3(scale.x, onMinHeight ? _minHeightStick : length, scale.z);
		}

		public override void SetMaterial(Material material)
		{
			_icon.sharedMaterial = material;
			_stick.sharedMaterial = material;
		}

		public void SetIcon(Sprite icon)
		{
			_icon.sprite = icon;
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
			// The icon fades out towards the far limit of the marker's distance.
			_canvasAlpha.alpha = 1f - Mathf.InverseLerp(_minSqrDistance, _maxSqrDistance, sqrMagnitude);
			return true;
		}

		/// <summary>
		/// The icon fades and the stick grows in (or out), each with its own time and eases.
		/// </summary>
		protected override void Show(bool on)
		{
			_iconSequence?.Kill();
			_iconSequence = DOTween.Sequence().Append(_canvasAlpha.DOFade(on ? 1f : 0f, _time).SetEase(on ? _in : _out));
			_stickSequence?.Kill();
			_stickSequence = DOTween.Sequence().Append(_stick.transform.DOScale(on ? 1f : 0f, _timeStick).SetEase(on ? _inStick : _outStick));
		}

		protected override void Property()
		{
			SetProperty(_icon);
			SetProperty(_stick);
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

		/// <summary>
		/// The marked point's index, the kind of place it marks on the map and where the pointer's
		/// hint stands.
		/// </summary>
		public int PointIndex;
		public string MapMarkType;
		public Vector3 PionterHintPosition;
	}
}
